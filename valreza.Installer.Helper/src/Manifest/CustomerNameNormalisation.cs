using System.Text;

namespace valreza.Installer.Helper.Manifest
{
    /// <summary>
    /// Turns the typed assistant name into one made of letters, digits and underscores: umlauts
    /// are written out, spaces become underscores, anything else is dropped. A normalized name
    /// stays as it is, so the text box can write the result back into itself.
    /// </summary>
    public static class CustomerNameNormalisation
    {
        public static string NormalizeCustomerName(string input)
        {
            var result = new StringBuilder();
            foreach (var c in input ?? "")
            {
                switch (c)
                {
                    case 'ä': result.Append("ae"); break;
                    case 'ö': result.Append("oe"); break;
                    case 'ü': result.Append("ue"); break;
                    case 'Ä': result.Append("Ae"); break;
                    case 'Ö': result.Append("Oe"); break;
                    case 'Ü': result.Append("Ue"); break;
                    case 'ß': result.Append("ss"); break;
                    case ' ': result.Append('_'); break;
                    default:
                        if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_') result.Append(c);
                        break;
                }
            }
            return result.ToString();
        }
    }
}
