/*
 * Unit tests for the non-browser helpers: a delegate runner that caps how many run at once and can
 * stop running ones, media loading from a file path, a menu template that forwards clicks to a
 * control, outbox counts, statistics totals, record ids, temp files and URI string helpers. Each
 * test builds its objects directly, with no server. The threaded tests poll with WaitFor and then
 * sleep a little, so that counters settle before the assertions read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Obsalin.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Polls the condition every 20 ms until it holds or ms milliseconds pass. It returns
        /// either way and reports neither outcome, so the assertions that follow decide whether the
        /// wait worked; with the default 5000 that is roughly 250 checks.
        /// </summary>
        private static void WaitFor(Func<bool> done, int ms = 5000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < until) Thread.Sleep(20);
        }

        [Fact]
        public void Threads_RunEveryDelegateAndQueueTheRest()
        {
            // The constructor is given 2, which is the peak the assertion on most expects.
            var threads = new ObsalinThreads(2);
            var seen = new List<int>();
            // running counts the delegates inside their body right now; most keeps the highest
            // value of running seen, updated under the seen lock.
            int running = 0, most = 0;
            for (int i = 1; i <= 6; i++)
            {
                // Copies the loop variable so that each lambda captures its own number rather than
                // the one shared i.
                int number = i;
                threads.Add(async () =>
                {
                    // The counter rises before the delay and falls after it. Delegates 1 and 2
                    // lift it to 2, and 3 can only start once one of them has decremented, so the
                    // peak stays 2.
                    int now = Interlocked.Increment(ref running);
                    lock (seen) { most = Math.Max(most, now); seen.Add(number); }
                    // The same delay for all, so that delegates finish together.
                    await Task.Delay(400);
                    Interlocked.Decrement(ref running);
                    // A failing delegate still frees its place for the queued ones.
                    if (number <= 2) throw new InvalidOperationException("delegate " + number + " fails");
                });
            }
            WaitFor(() => { lock (seen) return seen.Count >= 6; });
            // All six have started by now; this pause lets the last batch finish its 400 ms delay.
            Thread.Sleep(500);
            // Every delegate ran exactly once, at most MaxThread at once.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, seen.OrderBy(n => n));
            // The value must be exactly 2: it shows that the cap holds and also that two delegates
            // really did overlap, since a runner working one at a time would give 1.
            Assert.Equal(2, most);
        }

        [Fact]
        public void Threads_StopEndsADelegateStillRunning()
        {
            var threads = new ObsalinThreads();
            int a = 0, b = 0;
            // Builds a delegate that blocks its thread in an endless loop and never awaits, so the
            // test can only pass if Stop ends it from outside.
            Func<Task> Loop(Func<int> step) => () => { while (true) { step(); Thread.Sleep(10); } };
            // Add returns a name, and Stop(name) uses it to end just that delegate.
            var name = threads.Add(Loop(() => Interlocked.Increment(ref a)));
            threads.Add(Loop(() => Interlocked.Increment(ref b)));
            WaitFor(() => a > 3 && b > 3);

            threads.Stop(name);
            // Lets a step already under way finish; a must then stay unchanged over the next 200
            // ms while b keeps counting.
            Thread.Sleep(100);
            int stoppedAt = a;
            Thread.Sleep(200);
            Assert.Equal(stoppedAt, a);
            Assert.True(b > 3);

            // With no argument, Stop ends every delegate that is left, which here is the b loop.
            threads.Stop();
            Thread.Sleep(100);
            int bStoppedAt = b;
            Thread.Sleep(200);
            Assert.Equal(bStoppedAt, b);
        }

        [Fact]
        public void MessageMedia_FromFilePath()
        {
            var file = Path.Combine(Path.GetTempPath(), "media-test.png");
            // The mimetype comes from the .png extension, and data must be these bytes as base64.
            File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });
            var media = new MessageMediaShared().fromFilePathShared(file);
            Assert.Equal("media-test.png", media.filename);
            Assert.Equal("image/png", media.mimetype);
            Assert.Equal("iVBORw==", media.data);

            var log = new StringWriter();
            var console = Console.Out;
            // Redirects console output to capture the error line that fromFilePathShared writes
            // for a missing file; finally restores it even if the call throws.
            Console.SetOut(log);
            try { media = new MessageMediaShared().fromFilePathShared(Path.Combine(Path.GetTempPath(), "missing.pdf")); }
            finally { Console.SetOut(console); }
            // For a missing file the name and mimetype still come from the path, and only data
            // stays null.
            Assert.Equal("missing.pdf", media.filename);
            Assert.Equal("application/pdf", media.mimetype);
            Assert.Null(media.data);
            Assert.Contains("[Error] fromFilePath", log.ToString());
        }

        [Fact]
        public void ControlTemplate_MenuClickReachesThePlugin()
        {
            var plugin = new UserControlWithCallBack();
            var received = new List<string>();
            plugin.DataReceived += (s, e) => received.Add(e.Value);
            // Menu entries follow list order, so index 1 is Stop, and clicking it raises
            // DataReceived on the plugin with that entry's text.
            var template = new ControlTemplate("Tools", new List<string> { "Start", "Stop" }, plugin);
            Assert.Equal("Tools", template.MenuStripItemContainer.Text);
            template.MenuStripItemContainer.DropDownItems[1].PerformClick();
            Assert.Equal(new[] { "Stop" }, received);
        }

        [Fact]
        public void Outbox_CountsAndAgentId()
        {
            var files = new List<ObsalinFile> { new ObsalinFile { Filename = "a.png" } };
            // MessageCount 3 is two text messages plus one file. AgentId 42 is read from the first
            // message, from the part between the [>>||<<] separators.
            var outbox = new Outbox(1, "to", "To", new List<string> { "hi[>>||<<]42[>>||<<]", "second" }, files, false, true, 1);
            Assert.Equal(3, outbox.MessageCount);
            Assert.Equal(42, outbox.AgentId);
            // When the first message has no separator, or there are no messages, AgentId is 0.
            Assert.Equal(0, new Outbox(2, "to", "To", new List<string> { "plain" }, new List<ObsalinFile>(), false, true, 1).AgentId);
            Assert.Equal(0, new Outbox(3, "to", "To", new List<string>(), files, false, true, 1).AgentId);
        }

        [Fact]
        public void Statistik_Totals()
        {
            var st = new Statistik { T1B = 5, T2B = 7, T31B = 1, T3E = 4, T31E = 6 };
            // TotalBroadcast adds T1B, T2B and T31B, 5+7+1 = 13; TotalExtract adds T3E and T31E,
            // 4+6 = 10.
            Assert.Equal(13, st.TotalBroadcast());
            Assert.Equal(10, st.TotalExtract());
        }

        [Fact]
        public void Records_IdsAreUniqueAndTimeOrdered()
        {
            var ids = new List<long>();
            // Each pass creates one record of each of five kinds, 250 in all and interleaved, so
            // the ids must be unique and rising across the types, not only within one type.
            for (int i = 0; i < 50; i++)
            {
                ids.Add(new Inbox("1", "a", "m").Id);
                ids.Add(new Log("d", "Info").Id);
                ids.Add(new LeadTarget("x", "n", "u", "t", "s").Id);
                ids.Add(new Pluginsetting("k", "c", "i").Id);
                ids.Add(new Pluginsession("t", 1, null).Id);
            }
            Assert.Equal(ids.Count, ids.Distinct().Count());
            Assert.Equal(ids.OrderBy(x => x), ids);
            // The parameterless constructor leaves Id at 0, unlike the constructors above.
            Assert.Equal(0, new Pluginsetting().Id);
        }

        [Fact]
        public void TempFilesAndUriHelpers()
        {
            var source = Path.Combine(Path.GetTempPath(), "temp-source.txt");
            File.WriteAllText(source, "x");
            // The copy goes into a Serene folder under the temp path and keeps the source's file
            // name.
            var temp = ApiHelper.CreateTempFile(source);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Serene", "temp-source.txt"), temp);
            Assert.True(File.Exists(temp));
            ApiHelper.DeleteTempFile(temp);
            Assert.False(File.Exists(temp));

            // abcdefgh1234 yields 1234, while a short input such as short comes back whole.
            Assert.Equal("1234", ApiHelper.GetFileNameFromUri("abcdefgh1234"));
            Assert.Equal("short", ApiHelper.GetFileNameFromUri("short"));
            Assert.Equal("a/b.png", ApiHelper.GetPathFromUri("file:///a/b.png"));
        }
    }
}
