/*
 * Holds CaptureThis versions and can return them as a new list ordered newest first.
 */
using valreza.Installer.Api.Stammdaten.CaptureThis;
using System.Collections.Generic;
using System.Linq;

namespace valreza.Installer.Api.DataContainer.Container.CaptureThis
{
    public class CaptureThisVersionContainer
    {
        public List<CaptureThisVersion> Versionen { get; set; }
        public List<CaptureThisVersion> SortbyDate()
        {
            // Stable sort: equal creation times keep their original order, and a null Versionen
            // throws.
            var orderByDateVersion = Versionen.OrderByDescending(ftpItem => ftpItem.CreationDateTime);
            return orderByDateVersion.ToList();
        }
    }

}
