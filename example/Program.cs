using QCDataLib.FileData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace QCDataLib.Example
{
    /// <summary>
    /// Does a web host's part: hosts a site over this folder, whose data folder holds the files
    /// that FileDataLib reads, and prints what FileDataLib gives while one request is handled.
    /// </summary>
    public class Program : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            // The build lands in bin, so the site's root is the folder above it.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var site = (Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", root);
            site.Show(args.Length > 0 ? args[0] : null);
        }

        public void Show(string campaignCode)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
            var lib = new FileDataLib();

            Console.WriteLine("Campaigns");
            Print(lib.GetCampaignData());

            // With no code, every run is shown.
            Console.WriteLine(campaignCode == null ? "All runs" : "Runs of " + campaignCode);
            Print(campaignCode == null ? lib.GetAllCampaignDetails() : lib.GetCampaignDetails(campaignCode));

            Print("Cell report", FileDataLib.Tabulate(lib.GetCellReport()));
            Print("Files generated", FileDataLib.Tabulate(lib.GetFileGenerated()));
            Print("Target cell count", FileDataLib.Tabulate(lib.GetTargetCellCount()));
            Print("Test data", FileDataLib.Tabulate(lib.GetTestData()));
        }

        static void Print<T>(List<T> records)
        {
            var properties = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>().ToList();
            Console.WriteLine(string.Join("\t", properties.Select(p => p.DisplayName)));
            foreach (T record in records)
            {
                Console.WriteLine(string.Join("\t", properties.Select(p => p.GetValue(record))));
            }
            Console.WriteLine();
        }

        static void Print(string title, DataTable table)
        {
            Console.WriteLine(title);
            Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine(string.Join("\t", row.ItemArray));
            }
            Console.WriteLine();
        }
    }
}
