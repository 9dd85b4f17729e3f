/*
 * Checks FileMngForm, the download list dialog, through its static AddTask entry point. The tests
 * reach the private static _instance and _syncroot fields and the form's dSFile table by
 * reflection. Every read of a row goes through form.Invoke, because the rows belong to the form's
 * thread while the tasks report from other threads. The tests poll in short sleeps until the
 * expected row state or the dialog's closing shows up, and they end with no dialog open so the
 * next test starts fresh.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WelbeNex.Tests
{
    public class FileMngFormTests
    {
        static Form Instance()
        {
            // Reads the open dialog, or null once it has closed and cleared the field.
            return (Form)typeof(FileMngForm).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        static DSFile.FileRow Row(Form form, string filename)
        {
            var ds = (DSFile)typeof(FileMngForm).GetField("dSFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            DSFile.FileRow row = null;
            // FindByFileName is keyed on the task's path; the lookup runs on the form's thread
            // through Invoke.
            form.Invoke(new Action(() => { row = ds.File.FindByFileName(filename); }));
            return row;
        }

        /// <summary>
        /// Runs f on the form's thread and hands its result back to the calling thread.
        /// </summary>
        static T OnUi<T>(Form form, Func<T> f)
        {
            T value = default(T);
            form.Invoke(new Action(() => { value = f(); }));
            return value;
        }

        [Fact]
        public void AddTaskMarksTheFinishedRowShowsTheErrorInItsRowAndStaysOpenWhileARowFailed()
        {
            var gate = new ManualResetEvent(false);
            string msg = string.Empty;
            // The task reports 100 of a total of 200, then blocks on gate so the test can look at
            // it mid-download.
            FileMngForm.AddTask("/tmp/t5/a.pdf", jdt =>
            {
                jdt.AcceptTotal(200);
                jdt.Inc(100);
                gate.WaitOne();
                jdt.Inc(200);
                jdt.SetMsg("完成");
            }, ref msg);
            Assert.Equal(string.Empty, msg);
            // The exception's message becomes the row's ErrMsg, and AddTask itself still leaves
            // msg empty.
            FileMngForm.AddTask("/tmp/t5/b.dwg", jdt => { throw new Exception("no file b"); }, ref msg);
            Assert.Equal(string.Empty, msg);
            // a.pdf is still running, so a second task for the same path is refused with a message
            // naming the path.
            FileMngForm.AddTask("/tmp/t5/a.pdf", jdt => { }, ref msg);
            Assert.Equal("发现重复任务:/tmp/t5/a.pdf", msg);

            var form = Instance();
            Assert.NotNull(form);
            var a = Row(form, "/tmp/t5/a.pdf");
            var b = Row(form, "/tmp/t5/b.dwg");
            // Polls at most 100 times, 100 ms apart, for about ten seconds in all.
            for (int i = 0; i < 100 && OnUi(form, () => b.ErrMsg) == string.Empty; i++)
                Thread.Sleep(100);
            Assert.Equal("no file b", OnUi(form, () => b.ErrMsg));
            Assert.False(OnUi(form, () => b.IfDown));
            Assert.False(OnUi(form, () => a.IfDown));
            // 100 of 200 gives 50%, shown with two decimals in parentheses.
            Assert.Equal("(50.00%)", OnUi(form, () => a.JdtMsg));

            gate.Set();
            for (int i = 0; i < 100 && !OnUi(form, () => a.IfDown); i++)
                Thread.Sleep(100);
            Assert.True(OnUi(form, () => a.IfDown));
            // After the last Inc(200) the row shows 100.00%, with the SetMsg text appended after
            // the percentage.
            Assert.Equal("(100.00%)完成", OnUi(form, () => a.JdtMsg));
            Assert.Equal(string.Empty, OnUi(form, () => a.ErrMsg));
            Assert.False(OnUi(form, () => b.IfDown));

            // the failed row never gets IfDown, so the dialog does not close by itself; the user may close it
            Thread.Sleep(500);
            Assert.Same(form, Instance());
            // Close has to run on the form's thread. Closing clears _instance, which the loop
            // below waits for.
            form.Invoke(new Action(form.Close));
            for (int i = 0; i < 50 && Instance() != null; i++)
                Thread.Sleep(100);
            Assert.Null(Instance());
        }

        [Fact]
        public void AddTaskWhileADownloadFinishesDoesNotHang()
        {
            var gate = new ManualResetEvent(false);
            string msg = string.Empty;
            // The task blocks until the other thread below sets gate.
            FileMngForm.AddTask("/tmp/t7/a.pdf", jdt => gate.WaitOne(), ref msg);
            Assert.NotNull(Instance());
            // The private static lock that AddTask takes.
            object syncroot = typeof(FileMngForm).GetField("_syncroot", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

            // another caller is inside AddTask, holding its lock, when a.pdf's download finishes
            var added = new ManualResetEvent(false);
            new Thread(() =>
            {
                // Holding the lock first makes a.pdf's completion, started by gate.Set, run while
                // AddTask's lock is taken. The 500 ms sleep gives that completion time to happen
                // inside the lock. The nested AddTask then takes the same lock again on this
                // thread.
                lock (syncroot)
                {
                    gate.Set();
                    Thread.Sleep(500);
                    string msg2 = string.Empty;
                    FileMngForm.AddTask("/tmp/t7/b.pdf", jdt => { }, ref msg2);
                    added.Set();
                }
            }) { IsBackground = true }.Start();
            // Five seconds without added being set would mean a deadlock between the finishing
            // download and AddTask.
            Assert.True(added.WaitOne(5000));

            // both rows finish, so the dialog closes by itself
            for (int i = 0; i < 50 && Instance() != null; i++)
                Thread.Sleep(100);
            Assert.Null(Instance());
        }

        [Fact]
        public void PoolRunsATaskQueuedWhileItsWorkerLeaves()
        {
            // the download list's pool: a task queued just as the worker finds the queue empty still runs
            for (int i = 0; i < 50000; i++)
            {
                // A pool with a single worker, so the second item depends on that one worker
                // either picking it up or being restarted.
                var pool = new TelteVel.Threading.ThreadPool(1);
                var first = new ManualResetEventSlim();
                var second = new ManualResetEventSlim();
                pool.QueueUserWorkItem(first.Set);
                first.Wait();
                // Queued right after the first item ran, when the lone worker may be seeing an
                // empty queue and leaving. 50000 rounds make that timing likely to occur at least
                // once.
                pool.QueueUserWorkItem(second.Set);
                Assert.True(second.Wait(2000), "task " + i + " never ran");
            }
        }
    }
}
