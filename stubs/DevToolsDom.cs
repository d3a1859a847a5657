// Stand-in for WebView2.DevTools.Dom, which no registry serves: the context, frames and elements
// hand every call on to PuppeteerSharp over a Chromium page. One Frame wrapper per frame, so that
// wrappers of the same frame compare equal.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PuppeteerSharp;

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        private readonly IPage page;
        private readonly Dictionary<IFrame, Frame> frames = new Dictionary<IFrame, Frame>();

        /// <summary>
        /// Built on a PuppeteerSharp page. WebView2.DevTools.Dom builds its context from a
        /// CoreWebView2 through CreateDevToolsContextAsync.
        /// </summary>
        public WebView2DevToolsContext(IPage page)
        {
            this.page = page;
        }

        internal Frame Wrap(IFrame frame)
        {
            if (frame == null) return null;
            lock (frames)
            {
                if (!frames.TryGetValue(frame, out var wrapper)) frames[frame] = wrapper = new Frame(this, frame);
                return wrapper;
            }
        }

        public Frame[] Frames => page.Frames.Select(Wrap).ToArray();

        public Frame MainFrame => Wrap(page.MainFrame);

        public async Task<T> EvaluateFunctionHandleAsync<T>(string script, params object[] args) where T : Element
        {
            var handle = await page.EvaluateFunctionHandleAsync(script, args);
            return handle is IElementHandle element ? (T)(Element)Element.Create(this, element) : null;
        }

        public Task EvaluateFunctionAsync(string script, params object[] args) => page.EvaluateFunctionAsync(script, args);

        public Task<HtmlElement[]> XPathAsync(string expression) => MainFrame.XPathAsync(expression);

        public Task<HtmlElement> QuerySelectorAsync(string selector) => MainFrame.QuerySelectorAsync(selector);

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector) => MainFrame.QuerySelectorAllAsync(selector);
    }

    public class Frame
    {
        private readonly WebView2DevToolsContext ctx;
        private readonly IFrame frame;

        internal Frame(WebView2DevToolsContext ctx, IFrame frame)
        {
            this.ctx = ctx;
            this.frame = frame;
        }

        public Frame ParentFrame => ctx.Wrap(frame.ParentFrame);

        public IEnumerable<Frame> ChildFrames => frame.ChildFrames.Select(ctx.Wrap).ToArray();

        public string Url => frame.Url;

        public string Name => frame.Name;

        public Task<HtmlElement[]> XPathAsync(string expression) => QuerySelectorAllAsync("xpath/" + expression);

        public async Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var element = await frame.QuerySelectorAsync(selector);
            return element == null ? null : Element.Create(ctx, element);
        }

        public async Task<HtmlElement[]> QuerySelectorAllAsync(string selector)
        {
            var elements = await frame.QuerySelectorAllAsync(selector);
            return elements.Select(e => Element.Create(ctx, e)).ToArray();
        }
    }

    public class Element
    {
        protected readonly WebView2DevToolsContext ctx;
        protected readonly IElementHandle handle;

        internal Element(WebView2DevToolsContext ctx, IElementHandle handle)
        {
            this.ctx = ctx;
            this.handle = handle;
        }

        /// <summary>
        /// Every element comes back as a plain HtmlElement, whereas WebView2.DevTools.Dom gives the
        /// class that fits the tag, such as HtmlInputElement.
        /// </summary>
        internal static HtmlElement Create(WebView2DevToolsContext ctx, IElementHandle handle) => new HtmlElement(ctx, handle);

        public Task<string> GetTextContentAsync() => handle.EvaluateFunctionAsync<string>("e => e.textContent");
    }

    public class HtmlElement : Element
    {
        internal HtmlElement(WebView2DevToolsContext ctx, IElementHandle handle) : base(ctx, handle) { }

        public Task<T> GetAttributeAsync<T>(string name) => handle.EvaluateFunctionAsync<T>("(e, name) => e.getAttribute(name)", name);

        public async Task<Frame> ContentFrameAsync() => ctx.Wrap(await handle.ContentFrameAsync());
    }
}
