/*
 * Tests Terminal on its own by feeding ASCII chunks into NewDataReceived, as the telnet data
 * handler would, with a null sender. They check that a line split across chunks is joined, that a
 * prompt without a line break is still matched, and that lines not asked for are skipped. They
 * also check timeout, Cancel and Clear, and the FindString lookup.
 */
using System.Collections.Generic;
using System.Text;
using Seldarel;
using Xunit;

namespace GDMC.Tests
{
    public class TerminalTests
    {
        static void Feed(Terminal terminal, string text)
        {
            terminal.NewDataReceived(null, Encoding.ASCII.GetBytes(text));
        }

        static List<StringIdx> Wanted(params StringIdx[] idx)
        {
            return new List<StringIdx>(idx);
        }

        [Fact]
        public void LineSplitOverTwoChunksIsOneLine()
        {
            var terminal = new Terminal();
            Feed(terminal, "Local IP ad");
            // The chunk boundary falls mid-word, yet one line results, and CurrentLine holds it
            // without the CR LF.
            Feed(terminal, "dress: 192.168.1.20\r\n");
            Assert.Equal(StringIdx.LOCALIP, terminal.WaitFor(Wanted(StringIdx.LOCALIP), 1000));
            Assert.Equal("Local IP address: 192.168.1.20", terminal.CurrentLine);
        }

        [Fact]
        public void PromptWithoutLineBreakIsFlushedWhenIdle()
        {
            var terminal = new Terminal();
            // No line break follows the prompt; WaitFor is still expected to match it within two
            // seconds.
            Feed(terminal, "RedBoot> ");
            Assert.Equal(StringIdx.RedbootStart, terminal.WaitFor(Wanted(StringIdx.RedbootStart), 2000));
            Assert.Equal("RedBoot> ", terminal.CurrentLine);
        }

        [Fact]
        public void WaitForSkipsLinesItWasNotAskedFor()
        {
            var terminal = new Terminal();
            var progress = new StringBuilder();
            terminal.OnReportProgress += msg => progress.Append(msg);
            Feed(terminal, "Loading: x\r\nping failed\r\nis alive\r\n");
            // PingFailed is returned although IsAlive is listed first, because its line arrives
            // first; "Loading: x" is passed over.
            Assert.Equal(StringIdx.PingFailed, terminal.WaitFor(Wanted(StringIdx.IsAlive, StringIdx.PingFailed), 1000));
            Assert.Equal("ping failed", terminal.CurrentLine);
            // Progress is reported once, naming IsAlive.
            Assert.Equal("Wait for IsAlive ..\n", progress.ToString());
        }

        [Fact]
        public void TimeoutAndCancelEndTheWait()
        {
            var terminal = new Terminal();
            // With no data, the 200 ms wait ends in AbortException with the message "Timeout".
            var timeout = Assert.Throws<Terminal.AbortException>(() => terminal.WaitFor(Wanted(StringIdx.Ok), 200));
            Assert.Equal("Timeout", timeout.Message);

            terminal.Cancel();
            Feed(terminal, "OK\r\n");
            // After Cancel, even a matching line ends in an abort, so the cancel stays in force
            // until Clear.
            var cancel = Assert.Throws<Terminal.AbortException>(() => terminal.WaitFor(Wanted(StringIdx.Ok), 1000));
            Assert.Equal("Benutzerabbruch", cancel.Message);

            terminal.Clear();
            Feed(terminal, "OK\r\n");
            // Clear resets the cancel, so the same input is now found.
            Assert.Equal(StringIdx.Ok, terminal.WaitFor(Wanted(StringIdx.Ok), 1000));
        }

        [Theory]
        [InlineData(">> ", StringIdx.DoubleArrow)]
        [InlineData("nothing known", StringIdx.NotFound)]
        [InlineData(null, StringIdx.NotFound)]
        public void FindStringTakesTheFirstEntryInTableOrder(string line, StringIdx found)
        {
            Assert.Equal(found, Terminal.FindString(line));
        }
    }
}
