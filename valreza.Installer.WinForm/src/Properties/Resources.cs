using System.Drawing;

namespace valreza.Installer.WinForm.Properties
{
    /// <summary>
    /// The images of the installer. The original pictures are not part of the sources; these are
    /// plain placeholders: a coloured dot for each status and blank logos.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap success => Dot(Color.ForestGreen);
        internal static Bitmap failed => Dot(Color.Firebrick);
        internal static Bitmap loading => Dot(Color.Orange);
        internal static Bitmap info => Dot(Color.SteelBlue);
        internal static Bitmap open_folder => Dot(Color.Goldenrod);
        internal static Bitmap unknown => Dot(Color.Gray);
        internal static Bitmap new_cado_installer_logo => new Bitmap(200, 60);
        internal static Bitmap valreza_installer_logo => new Bitmap(200, 60);

        private static Bitmap Dot(Color color)
        {
            var bitmap = new Bitmap(32, 32);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            {
                graphics.FillEllipse(brush, 4, 4, 24, 24);
            }
            return bitmap;
        }
    }
}
