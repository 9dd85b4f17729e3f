/*
 * Exercises the two hosted controls directly, without a PowerBuilder window: LJPdfView loading a
 * PDF from disk and summarizing it, and LJWebView encoding URLs and writing print jobs to
 * printqueue.txt in the current directory. Because that file lands in the current directory, the
 * print test switches into a temporary folder and restores the old directory in finally.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>The controls a PowerBuilder window hosts (U2 LJWebView, U3 LJPdfView), through their classes.</summary>
    public class ControlsTests
    {
        [Fact]
        public void LJPdfView_Load_shows_the_file_and_fails_on_a_missing_one()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ljpdfview-test");
            Directory.CreateDirectory(dir);
            string pdf = Path.Combine(dir, "order.pdf");
            // A minimal PDF with one page object is enough for the control's summary text.
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj << /Type /Pages /Count 1 >> endobj\n2 0 obj << /Type /Page /Parent 1 0 R >> endobj\n%%EOF\n");
            using (var view = new LJPdfView())
            {
                // A missing file throws before anything is shown.
                Assert.Throws<FileNotFoundException>(() => view.Load(Path.Combine(dir, "missing.pdf")));
                view.Load(pdf);
                // The summary is the text of the control's first child, naming the file and its
                // page count.
                string shown = view.Controls[0].Text;
                Assert.Contains("order.pdf", shown);
                Assert.Contains("1 page(s)", shown);
            }
        }

        [Fact]
        public void LJWebView_UrlEncode_and_PrintQueue_write_the_queue_for_GFAutoPrint()
        {
            string old = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "ljwebview-test");
            Directory.CreateDirectory(dir);
            string queueFile = Path.Combine(dir, "printqueue.txt");
            try
            {
                Environment.CurrentDirectory = dir;
                using (var web = new LJWebView())
                {
                    // Reserved characters become lowercase hex escapes and the space becomes +.
                    Assert.Equal("code%3dA1%2cA2%26d%3d1+2", web.UrlEncode("code=A1,A2&d=1 2"));
                    // Each job becomes one tab-separated line holding the three arguments in
                    // order.
                    web.AddPrintQueue("Label-1", "http://h/dynamic/diary?code=A1", "diary A1");
                    web.AddPrintQueue("Label-2", "http://h/dynamic/diary?code=A2", "diary A2");
                    // GFAutoPrint.exe, which prints the queue, is not in this folder: starting it fails after the queue is written
                    Assert.Throws<Win32Exception>(() => web.PrintQueue(500, "printed"));
                    // The file's first line is PrintQueue's second argument, followed by the
                    // queued jobs in the order they were added.
                    Assert.Equal(new[] { "printed", "Label-1\thttp://h/dynamic/diary?code=A1\tdiary A1", "Label-2\thttp://h/dynamic/diary?code=A2\tdiary A2" },
                        File.ReadAllLines(queueFile, Encoding.UTF8));

                    // the first batch done, the next holds only its own jobs
                    File.Delete(queueFile);
                    web.AddPrintQueue("Label-1", "http://h/dynamic/diary?code=A3", "diary A3");
                    Assert.Throws<Win32Exception>(() => web.PrintQueue(500, "printed"));
                }
                // After the first PrintQueue, the file written by the next one holds only the job
                // added since, so the queue is emptied each time it is written.
                Assert.Equal(new[] { "printed", "Label-1\thttp://h/dynamic/diary?code=A3\tdiary A3" }, File.ReadAllLines(queueFile, Encoding.UTF8));
            }
            finally
            {
                Environment.CurrentDirectory = old;
                Directory.Delete(dir, true);
            }
        }
    }
}
