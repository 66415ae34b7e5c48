// Stand-in for the maker's download API: HTTP on loopback (--port, 8089 by default) answering,
// from the package folder the FTP server serves (--root), the lists as the installer's data
// containers (api/versions, api/databases, api/thirdpartytools) and the files themselves
// (api/files/<path below the root>).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using valreza.Installer.Api.DataContainer;
using valreza.Installer.Api.DataContainer.Container.CaptureThis;
using valreza.Installer.Api.DataContainer.Container.PartnerDatenbank;
using valreza.Installer.Api.DataContainer.Container.ThridPartyTools;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using valreza.Installer.Api.Stammdaten.ThirdPartyTools;

namespace DownloadApiStandIn
{
    public static class Program
    {
        private static string _root;

        public static int Main(string[] args)
        {
            var port = 8089;
            _root = ".";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--root") _root = args[i + 1];
            }
            _root = Path.GetFullPath(_root);

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Download API stand-in on http://127.0.0.1:{port}/ serving {_root}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static FileInfo[] Files(string folder)
        {
            var directory = new DirectoryInfo(Path.Combine(_root, folder));
            return directory.Exists ? directory.GetFiles() : new FileInfo[0];
        }

        private static void Answer(HttpListenerContext context)
        {
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string json = null;
            switch (path)
            {
                case "api/versions":
                    json = ConvertJson.ConvertCaptureThisVersionObjectToString(new CaptureThisVersionContainer
                    {
                        Versionen = Files("Versionen").Select(f => new CaptureThisVersion(f.Name, "/Versionen", '_', f.Length)).ToList()
                    });
                    break;
                case "api/databases":
                    json = ConvertJson.ConvertPartnerDatenbankObjectToString(new PartnerDatenbankContainer
                    {
                        Datenbanken = Files("Datenbanken").Select(f =>
                        {
                            var parsed = new PreparedProductDatabase(f.Name, "/Datenbanken");
                            return new PartnerDatenbank
                            {
                                ProductName = parsed.ProductName,
                                FileVersionNumber = parsed.FileVersionNumber,
                                FileName = f.Name,
                                FilePath = "/Datenbanken",
                                FullName = "/Datenbanken/" + f.Name,
                                Extentsion = f.Extension,
                                Size = f.Length
                            };
                        }).ToList()
                    });
                    break;
                case "api/thirdpartytools":
                    json = ConvertJson.ConvertThirdPartyToolsObjectToString(new ThirdPartyToolsContainer
                    {
                        ListThirdPartyTools = Files("3rd Tools").Select(f =>
                        {
                            var tool = new ThirdPartyTools(f.FullName, "3rd Tools");
                            tool.FullName = "/3rd Tools/" + f.Name;
                            return tool;
                        }).ToList()
                    });
                    break;
            }

            if (json != null)
            {
                var bytes = Encoding.UTF8.GetBytes(json);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                return;
            }

            var file = path.StartsWith("api/files/") ? Path.GetFullPath(Path.Combine(_root, path.Substring("api/files/".Length))) : null;
            if (file == null || !file.StartsWith(_root) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = new FileInfo(file).Length;
            using (var stream = File.OpenRead(file)) stream.CopyTo(context.Response.OutputStream);
        }
    }
}
