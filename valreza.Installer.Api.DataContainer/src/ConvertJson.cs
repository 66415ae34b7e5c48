/*
 * Converts each of the four data containers to and from JSON with Newtonsoft.Json, using one
 * static pair of methods per container type. Every method catches any exception, logs it through
 * LoggingInstaller with this class's log4net logger, and returns null instead of rethrowing.
 * Callers therefore see a failed conversion only as a null result. The methods share no state
 * besides the logger and can be called in any order.
 */
using valreza.Installer.Api.DataContainer.Container.CaptureThis;
using valreza.Installer.Api.DataContainer.Container.Nuance;
using valreza.Installer.Api.DataContainer.Container.PartnerDatenbank;
using valreza.Installer.Api.DataContainer.Container.ThridPartyTools;
using valreza.Installer.Logging;
using Newtonsoft.Json;
using System;

namespace valreza.Installer.Api.DataContainer
{
	public class ConvertJson

	{

		/// <summary>
		/// Named logger shared by all the conversion methods; every caught exception is written
		/// here.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("ConvertJson");

        #region ThirdPartyTools

        public static String ConvertThirdPartyToolsObjectToString(ThirdPartyToolsContainer thirdPartyTools)
        {
            try
            {
                // Default serializer settings are used, so the container's property names become
                // the JSON keys, and a null container yields the text "null" rather than a null
                // return.
                return JsonConvert.SerializeObject(thirdPartyTools);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            // Reached only when serialization threw, so a null here always means failure.
            return null;
        }

        public static ThirdPartyToolsContainer ConvertThirdPartyToolsStringToObject (string jsonStringThirdPartyTools)
        {
            try
            {
                // Malformed JSON throws here and becomes a null return below; keys missing from
                // the input leave the matching property null, e.g. "{}" gives a container whose
                // list is null.
                return JsonConvert.DeserializeObject<ThirdPartyToolsContainer>(jsonStringThirdPartyTools);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);          
            }
            // Callers must check for null before touching ListThirdPartyTools.
            return null;
        }
        #endregion

        #region CaptureThis

        public static String ConvertCaptureThisVersionObjectToString(CaptureThisVersionContainer version)
        {
            try
            {
                return JsonConvert.SerializeObject(version);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return null;
        }

        public static CaptureThisVersionContainer ConvertCaptureThisVersionStringToObject(string jsonStringVersionen)
        {
            try
            {
                // A Versionen array missing from the JSON stays null, and calling SortbyDate on
                // that result would then throw.
                return JsonConvert.DeserializeObject<CaptureThisVersionContainer>(jsonStringVersionen);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);          
            }
            // Also returned for invalid input, so null does not distinguish a failure from the
            // JSON text "null".
            return null;
        }
        #endregion

        #region Partnerdatenbank
        public static String ConvertPartnerDatenbankObjectToString(PartnerDatenbankContainer datenbank)
        {
            try
            {
                return JsonConvert.SerializeObject(datenbank);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return null;
        }

        public static PartnerDatenbankContainer ConvertPartnerDatenbankStringToObject(string jsonStringDatenbank)
        {
            try
            {
                // Same handling as the other readers: parse errors are logged and turned into
                // null.
                return JsonConvert.DeserializeObject<PartnerDatenbankContainer>(jsonStringDatenbank);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return null;
        }
        #endregion

        #region Nuance
        public static String ConvertNuanceObjectToString(NuanceContainer nuance)
        {
            try
            {
                return JsonConvert.SerializeObject(nuance);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return null;
        }

        public static NuanceContainer ConvertNuanceStringToObject(string jsonStringNuance)
        {
            try
            {
                // "{}" deserializes to a container whose NuancePackages is null, while broken JSON
                // returns no container at all.
                return JsonConvert.DeserializeObject<NuanceContainer>(jsonStringNuance);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return null;
        }
        #endregion
    }

}
