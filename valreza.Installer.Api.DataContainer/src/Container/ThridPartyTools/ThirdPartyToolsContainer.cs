/*
 * Wraps the third-party tools list as the JSON root that ConvertJson converts.
 */
using valreza.Installer.Api.Stammdaten.ThirdPartyTools;
using System.Collections.Generic;

namespace valreza.Installer.Api.DataContainer.Container.ThridPartyTools
{
    public class ThirdPartyToolsContainer
    {
        public List<ThirdPartyTools> ListThirdPartyTools { get; set; }
    }
}
