/*
 * Browser tests for the page helper extensions. BrowserFixture starts one headless Chromium that
 * the whole test class shares, and each test opens a new page with inline HTML and wraps it in a
 * WebView2DevToolsContext. The boolean argument of the finders selects XPath when true and CSS
 * when false. The tests cover finding elements, waiting for elements that a script adds after 300
 * ms, visibility, default text, attribute lookups, and attaching, navigating, listing and
 * detaching child frames.
 */
using PuppeteerSharp;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>
    /// Debian's Chromium, launched once for the page tests.
    /// </summary>
    public class BrowserFixture : IDisposable
    {
        public IBrowser Browser { get; }

        public BrowserFixture()
        {
            // The launch is blocked on synchronously because a constructor cannot await; the
            // arguments switch off the sandbox, the GPU and background network, sync and first-run
            // activity.
            Browser = Puppeteer.LaunchAsync(new LaunchOptions
            {
                ExecutablePath = "/usr/bin/chromium",
                Headless = true,
                Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run" }
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Closes the shared browser once, after every test in the class has finished.
        /// </summary>
        public void Dispose() => Browser.CloseAsync().GetAwaiter().GetResult();
    }

    public class PageTests : IClassFixture<BrowserFixture>
    {
        /// <summary>
        /// The h1 text has spaces around it, so the tests can show trimming. The two divs differ
        /// only in their visible attribute. After 300 ms the script appends two p elements with
        /// class late, ids late and late2, and text ' late ', so the wait helpers have targets that
        /// are absent at load.
        /// </summary>
        private const string Html = @"<html><body>
            <h1>  Title  </h1>
            <ul><li class='item'>one</li><li class='item'>two</li></ul>
            <input name='q' aria-label='Search' />
            <div id='shown' visible='true'>shown</div><div id='hidden' visible='false'>hidden</div>
            <script>setTimeout(() => { for (const id of ['late', 'late2']) { const p = document.createElement('p'); p.id = id; p.className = 'late'; p.textContent = ' late '; document.body.appendChild(p); } }, 300);</script>
            </body></html>";

        private readonly BrowserFixture fx;

        public PageTests(BrowserFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Every call makes a new page, so tests never share DOM state or script timers; pages are
        /// not closed here and end with the browser.
        /// </summary>
        private async Task<WebView2DevToolsContext> Open(string html = Html)
        {
            var page = await fx.Browser.NewPageAsync();
            await page.SetContentAsync(html);
            return new WebView2DevToolsContext(page);
        }

        [Fact]
        public async Task Helpers_FindAnElementAndReadItsText()
        {
            var ctx = await Open();
            // Both calls read the padded h1 text as the trimmed Title.
            Assert.Equal("Title", await (await ctx.FindElementSafe("//h1")).GetText());
            Assert.Equal("Title", await ctx.GetTextSafe("h1", false));
        }

        [Fact]
        public async Task Finds_XPathCssArraysAndNothing()
        {
            var ctx = await Open();
            Assert.Equal("two", await (await ctx.FindElementSafe("li:nth-child(2)", false)).GetText());
            // GetText starts for every match, and Task.WhenAll keeps document order, so the result
            // is one, then two.
            Assert.Equal(new[] { "one", "two" }, await Task.WhenAll((await ctx.FindElementsSafe("//li[@class='item']")).Select(e => e.GetText())));
            Assert.Equal(2, (await ctx.FindElementsSafe("li.item", false)).Length);
            // The same finders work on a frame, here the main frame.
            Assert.Equal(2, (await ctx.MainFrame.FindElementsSafe("//li")).Length);
            Assert.Equal("one", await (await ctx.MainFrame.FindElementSafe("li", false)).GetText());
            // With no match, the single finders return null and the plural one returns an empty
            // array; none of them throws.
            Assert.Null(await ctx.FindElementSafe("//table"));
            Assert.Null(await ctx.FindElementSafe("table", false));
            Assert.Empty(await ctx.FindElementsSafe("//table"));
        }

        [Fact]
        public async Task Waits_LateElementTimeOutAndVisible()
        {
            // Each call opens a new page, so its 300 ms timer starts fresh, and the result only
            // has two elements if the wait keeps polling until the script has run.
            Assert.Equal(2, (await (await Open()).WaitElementsSafe("p.late", false, 5000)).Length);
            Assert.Equal(2, (await (await Open()).MainFrame.WaitElementsSafe("//p[@class='late']", true, 5000)).Length);
            var ctx = await Open();
            Assert.Equal(2, (await ctx.WaitElements("p.late", false, 5000)).Length);
            Assert.Equal("late", await (await ctx.WaitElement("//p[@id='late']", true, 5000)).GetText());
            // The inserted ' late ' text is trimmed to late.
            Assert.Equal("late", await ctx.WaitGetTextSafe("#late", false));
            Assert.NotNull(await ctx.MainFrame.WaitElementSafe("#late", false, 1000));
            // When nothing matches within the 300 ms timeout, the result is null rather than an
            // exception.
            Assert.Null(await ctx.WaitElementSafe("//table", true, 300));
            Assert.Null(await ctx.MainFrame.WaitElementSafe("//table", true, 300));

            // For #hidden the plain visibility wait returns null after 300 ms, while the Safe
            // variant still returns an element.
            Assert.NotNull(await ctx.WaitElementVisible("#shown", false, 1000));
            Assert.Null(await ctx.WaitElementVisible("#hidden", false, 300));
            Assert.NotNull(await ctx.WaitElementVisibleSafe("#hidden", false, 300));
            Assert.True(await ctx.IsVisible("//div[@id='shown']"));
            Assert.False(await ctx.IsVisible("//div[@id='hidden']"));
            Assert.True(await (await ctx.FindElementSafe("#hidden", false)).IsMatchAttribute("visible", "false"));
        }

        [Fact]
        public async Task Text_DefaultWhereNothingIsFound()
        {
            var ctx = await Open();
            // Each text getter returns the given default when no element is found; GetText accepts
            // even a null element.
            Assert.Equal("none", await ctx.GetTextSafe("//table", true, "none"));
            Assert.Equal("none", await ctx.WaitGetTextSafe("//table", true, "none", 300));
            Assert.Equal("none", await ((HtmlElement)null).GetText("none"));
        }

        [Fact]
        public async Task Attributes_AndAriaLabel()
        {
            var ctx = await Open();
            Assert.NotNull(await ctx.FindElementByAttribute("input", "name", "q"));
            Assert.Equal(2, (await ctx.FindElementsByAttribute("li", "class", "item")).Length);
            Assert.Equal("q", await (await ctx.FindElementByAriaLabel("input", "Search")).GetAttributeAsync<string>("name"));
            // No input has this name, so the lookup with a single quote in the value returns null.
            Assert.Null(await ctx.FindElementByAttribute("input", "name", "it's"));
        }

        [Fact]
        public async Task Frames_AttachNavigateDumpDetach()
        {
            var ctx = await Open("<html><body><p>main</p></body></html>");
            // A page without iframes has no first child frame.
            Assert.Null(ctx.FirstChildFrame());
            // Adds an iframe named f1 loaded from a data URL; the frame that comes back is the
            // same object FirstChildFrame returns, with the main frame as its parent.
            var frame = await WebView2Helper.AttachFrameAsync(ctx, "f1", "data:text/html,<p>one</p>");
            Assert.Same(frame, ctx.FirstChildFrame());
            Assert.Same(ctx.MainFrame, frame.ParentFrame);
            Assert.Equal("one", await (await frame.FindElementSafe("//p")).GetText());

            // Navigating f1 keeps the same iframe, so FirstChildFrame now shows the new content.
            await WebView2Helper.NavigateFrameAsync(ctx, "f1", "data:text/html,<p>two</p>");
            Assert.Equal("two", await (await ctx.FirstChildFrame().FindElementSafe("//p")).GetText());
            await WebView2Helper.AttachFrameAsync(ctx, "f2", "data:text/html,<p>three</p>");
            // DumpFrames lists the main frame's URL first, then each child indented by four spaces
            // with its name in parentheses, in attach order.
            Assert.Equal(new[] { "about:blank", "    data:text/html,<p>two</p> (f1)", "    data:text/html,<p>three</p> (f2)" },
                WebView2Helper.DumpFrames(ctx.MainFrame));

            await WebView2Helper.DetachFrameAsync(ctx, "f1");
            // After f1 is detached, only f2 is left.
            Assert.Single(ctx.MainFrame.ChildFrames);
        }

        [Fact]
        public void ClearCache_WithoutACoreGivesEmpty()
        {
            // A WebView2 control that was never initialized has no core, and ClearCache then gives
            // an empty string.
            using (var view = new Microsoft.Web.WebView2.WinForms.WebView2())
                Assert.Equal("", WebView2Helper.ClearCache(view).Result);
        }
    }
}
