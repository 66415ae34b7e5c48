/*
 * Wraps a single product name, and ToString gives it a label for display or logging.
 */
namespace valreza.Installer.Api.Stammdaten.CaptureThis
{
    public class Product
    {
        public Product(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; set; }

        public override string ToString()
        {
            return $"ProductName: {ProductName}";
        }
    }
}
