// GFAutoPrint: the program LJWebView.PrintQueue starts from its working folder. It reads the
// printqueue.txt that PrintQueue wrote there (first line the success message, then one
// printer<TAB>url<TAB>dscrp line a job), hands the jobs to GFPrintQueueForm.PrintList and runs the
// form until it closes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WelbeNex;

namespace GFAutoPrint
{
    public static class Program
    {
        [System.STAThread]
        public static void Main()
        {
            string[] lines = File.ReadAllLines("printqueue.txt", Encoding.UTF8);
            List<GFPrintQueueForm.PrintJobInfo> jobs = lines.Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t'))
                .Select(f => new GFPrintQueueForm.PrintJobInfo { printerName = f[0], url = f[1], dscrp = f[2] }).ToList();
            var form = new GFPrintQueueForm();
            form.PrintList(jobs, lines[0]);
            Application.Run(form);
        }
    }
}
