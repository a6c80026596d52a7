using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Example
{
    /// <summary>
    /// Does the web host's part: starts ASP.NET for the site folder, runs one request and prints the response.
    /// Usage: mono bin/Example.dll SITE-FOLDER PAGE [QUERY]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(args[0]));
            Console.Write(host.Process(args[1], args.Length > 2 ? args[2] : string.Empty));
        }
    }

    public class Host : MarshalByRefObject
    {
        public string Process(string page, string query)
        {
            var writer = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, writer));
            return writer.ToString();
        }
    }
}
