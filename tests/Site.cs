using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace QCDataLib.Tests
{
    /// <summary>
    /// Does the web host's part: an ASP.NET application over a temp folder, in which each call
    /// runs while a request is handled.
    /// </summary>
    public class Site : MarshalByRefObject
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "QCDataLibTests");
        static Site host;

        public static void Write(string name, string json)
        {
            File.WriteAllText(Path.Combine(Root, "data", name), json);
        }

        // The action crosses into the site's domain, so it must capture nothing.
        public static void Run(Action action)
        {
            if (host == null)
            {
                Directory.CreateDirectory(Path.Combine(Root, "data"));
                Directory.CreateDirectory(Path.Combine(Root, "bin"));
                // Only these: the facades beside them crash Mono's host.
                foreach (string dll in new[] { "Tests.dll", "QCDataLib.dll", "Newtonsoft.Json.dll", "xunit.assert.dll" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(Root, "bin", dll), true);
                }
                host = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", Root);
            }
            string error = host.Handle(action);
            if (error != null)
            {
                throw new Exception(error);
            }
        }

        public string Handle(Action action)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
            try
            {
                action();
                return null;
            }
            catch (Exception e)
            {
                // xunit's exceptions can't cross back, so only their text does.
                return e.ToString();
            }
        }
    }
}
