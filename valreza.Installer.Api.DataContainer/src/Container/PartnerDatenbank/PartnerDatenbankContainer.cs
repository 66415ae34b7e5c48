/*
 * Wraps the list of partner databases as the JSON root object that ConvertJson reads and writes.
 */
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using System.Collections.Generic;

namespace valreza.Installer.Api.DataContainer.Container.PartnerDatenbank
{
    public class PartnerDatenbankContainer
    {
        public List<valreza.Installer.Api.Stammdaten.PartnerDatenbank.PartnerDatenbank> Datenbanken { get; set; }
    }
}
