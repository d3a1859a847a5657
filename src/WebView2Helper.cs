/*
 * Extension helpers over WebView2 and the DevTools DOM wrapper that turn event-driven navigation
 * into awaitable tasks, add or remove iframes through page script, and find elements by XPath or
 * CSS selector. The navigation helpers attach a one-shot NavigationCompleted handler that settles
 * a TaskCompletionSource. Element lookups go through FindElementSafe and FindElementsSafe, which
 * turn exceptions into null. The Wait* methods call those lookups every 100 ms until something is
 * found or the time budget runs out. Text and visibility helpers are built on the same lookups,
 * and ClearCache wipes browsing data, cookies, local storage and the HTTP cache of a WinForms
 * WebView2 control.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>
        /// Returns the first frame, in ctx.Frames order, whose parent is the main frame, or null
        /// when the page has no such direct child frame.
        /// </summary>
        public static Frame FirstChildFrame(this WebView2DevToolsContext ctx)
        {
            return ctx.Frames.FirstOrDefault(f => f.ParentFrame == ctx.MainFrame);
        }

        /// <summary>
        /// The handler is attached before Navigate is called, so a navigation that completes
        /// quickly cannot raise the event before anyone listens. The task settles on the next
        /// NavigationCompleted, whichever navigation raised it.
        /// </summary>
        public static Task NavigateToAsync(this CoreWebView2 coreWebView2, String url)
        {
            // RunContinuationsAsynchronously keeps the awaiting caller's code from running inline
            // inside the WebView2 event handler when the result is set.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Declared as null first so the lambda can refer to itself and unsubscribe.
            EventHandler<CoreWebView2NavigationCompletedEventArgs> evt = null;
            evt = async (s, args) =>
            {
                // Removing the handler on its first call makes it one-shot. Later navigations on
                // the same control cannot touch this already-settled task.
                coreWebView2.NavigationCompleted -= evt;
                if (args.IsSuccess)
                {
                    // After a successful navigation the task completes only after a further 500
                    // ms. ReloadAsync and WaitForNavigationAsync complete with no such delay.
                    await Task.Delay(500);
                    tcs.TrySetResult(true);
                }
                else
                    tcs.TrySetException(new Exception("Nav Failed With Error:" + args.WebErrorStatus.ToString()));
            };
            coreWebView2.NavigationCompleted += evt;
            coreWebView2.Navigate(url);
            return tcs.Task;
        }

        /// <summary>
        /// Same one-shot pattern as NavigateToAsync, started by Reload. The result is always true,
        /// because failure faults the task with the WebErrorStatus text instead.
        /// </summary>
        public static Task<bool> ReloadAsync(this CoreWebView2 coreWebView2)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<CoreWebView2NavigationCompletedEventArgs> evt = null;
            evt = (s, args) =>
            {
                coreWebView2.NavigationCompleted -= evt;
                if (args.IsSuccess)
                    tcs.TrySetResult(true);
                else
                    tcs.TrySetException(new Exception("Nav Failed With Error:" + args.WebErrorStatus.ToString()));
            };
            coreWebView2.NavigationCompleted += evt;
            coreWebView2.Reload();
            return tcs.Task;
        }

        /// <summary>
        /// Starts no navigation and only listens for the next NavigationCompleted. The caller must
        /// obtain this task before triggering the navigation (for example a click), or a fast
        /// completion can fire before the handler exists.
        /// </summary>
        public static Task WaitForNavigationAsync(this CoreWebView2 coreWebView2)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<CoreWebView2NavigationCompletedEventArgs> evt = null;
            evt = (s, args) =>
            {
                coreWebView2.NavigationCompleted -= evt;
                if (args.IsSuccess)
                    tcs.TrySetResult(true);
                else
                    tcs.TrySetException(new Exception("Nav Failed With Error:" + args.WebErrorStatus.ToString()));
            };
            coreWebView2.NavigationCompleted += evt;
            return tcs.Task;
        }

        /// <summary>
        /// Runs script in the main document that appends an iframe with the given id and src to the
        /// body. The script resolves only after the iframe's load event, and the returned element
        /// handle is then resolved to its Frame.
        /// </summary>
        public async static Task<Frame> AttachFrameAsync(WebView2DevToolsContext ctx, string frameId, string url)
        {
            var handle = await ctx?.EvaluateFunctionHandleAsync<HtmlElement>(@" async (frameId, url) => {
              const frame = document.createElement('iframe');
              frame.src = url;
              frame.id = frameId;
              document.body.appendChild(frame);
              await new Promise(x => frame.onload = x);
              return frame
            }", frameId, url);

            return await handle.ContentFrameAsync();
        }

        // Detaches the frame with the given `frameId`
        public async static Task DetachFrameAsync(WebView2DevToolsContext ctx, string frameId)
        {
            // Looks the frame up by id in the main document, so it only reaches iframes that are
            // direct elements of that document, such as those added by AttachFrameAsync.
            await ctx?.EvaluateFunctionAsync(@"function detachFrame(frameId) {
              const frame = document.getElementById(frameId);
              frame.remove();
            }", frameId);
        }

        // Prints the tree of frames in the current page
        public static IEnumerable<string> DumpFrames(Frame frame, string indentation = "")
        {
            var url = indentation + Regex.Replace(frame.Url, ":\\d{4}", ":<PORT>");

            if (!string.IsNullOrEmpty(frame.Name))
            {
                url += " (" + frame.Name + ")";
            }

            // Depth-first and parent before children. Each level adds four spaces, so the root has
            // no prefix, a child has four spaces and a grandchild has eight.
            var result = new List<string> { url };
            // Recursively print child frames
            foreach (var f in frame.ChildFrames)
            {
                result.AddRange(DumpFrames(f, "    " + indentation));
            }

            return result;
        }

        // Navigates the frame with the given `frameId` to the specified URL
        internal async static Task NavigateFrameAsync(WebView2DevToolsContext ctx, string frameId, string url)
        {
            // The returned promise settles on the iframe's load event, so the awaited evaluation
            // ends once the new URL has loaded in that frame rather than when src is set.
            await ctx?.EvaluateFunctionAsync(@"function navigateFrame(frameId, url) {
              const frame = document.getElementById(frameId);
              frame.src = url;
              return new Promise(x => frame.onload = x);
            }", frameId, url);
        }

        /// <summary>
        /// In XPath mode the first match is returned, and zero matches fall through to null. In CSS
        /// mode the QuerySelectorAsync result is returned as is. Any exception also yields null, so
        /// callers cannot tell "not found" from "failed".
        /// </summary>
        public static async Task<HtmlElement> FindElementSafe(this Frame frame, string Query, bool IsUseXPath = true)
        {
            try
            {
                if (IsUseXPath)
                {
                    var els = await frame.XPathAsync(Query);
                    if (els.Length > 0)
                    {
                        var el = els.FirstOrDefault();
                        // XPathAsync results are cast to HtmlElement before being returned.
                        return (HtmlElement)el;
                    }
                }
                else
                {
                    return await frame.QuerySelectorAsync(Query);
                }
            }
            catch (NullReferenceException) { } // Ignore NullReferenceException
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Returns every match. In XPath mode the result array is cast to HtmlElement[]. Any
        /// exception, including one from that cast, yields null instead of an array.
        /// </summary>
        public static async Task<HtmlElement[]> FindElementsSafe(this Frame frame, string Query, bool IsUseXPath = true)
        {
            try
            {
                if (IsUseXPath)
                {
                    var els = await frame.XPathAsync(Query);
                    HtmlElement[] HEls = (HtmlElement[])els;
                    return HEls;
                }
                else
                {
                    var HEls = await frame.QuerySelectorAllAsync(Query);
                    return HEls;
                }
            }
            catch (NullReferenceException) { } // Ignore NullReferenceException
            catch (Exception) { }
            return null;
        }


        /// <summary>
        /// The number of attempts is timeInMs / 100 with integer division: the default 30000 gives
        /// 300 lookups with 100 ms pauses, and a timeInMs below 100 gives no lookup at all. Actual
        /// wall time is longer because each lookup takes time too.
        /// </summary>
        public static async Task<HtmlElement> WaitElementSafe(this Frame frame, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            HtmlElement el = null;
            try
            {
                for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
                {

                    el = await FindElementSafe(frame, Query, IsUseXPath);


                    if (el != null) break;
                    await Task.Delay(100);
                }
            }
            catch { }
            return el;
        }

        /// <summary>
        /// On timeout this returns the last lookup's result, which may be an empty array or null.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(this Frame frame, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {

            HtmlElement[] el = null;
            try
            {
                // The wait ends when at least one element is found; a lookup that finds
                // nothing, an empty array, or a failed one, null, is retried.
                for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
                {
                    el = await FindElementsSafe(frame, Query, IsUseXPath);
                    if (el != null && el.Length > 0) break;
                    await Task.Delay(100);
                }
            }
            catch { }
            return el;
        }

        public static async Task<HtmlElement[]> FindElementsByAttribute(this WebView2DevToolsContext ctx,
            string Tag, string AttributeName, string AttributeValue)
        {

            HtmlElement[] els = null;
            // The value is placed inside single quotes without escaping. For example, "input",
            // "name", "q" gives input[name='q']. A value containing a quote makes an invalid
            // selector, and the resulting exception is logged and null returned.
            string Query = Tag + "[" + AttributeName + "='" + AttributeValue + "']";
            try
            {
                els = await ctx?.QuerySelectorAllAsync(Query);
            }
            catch (Exception ex)
            {
                Console.WriteLine("FindElementsByAttribute: " + Query + " => " + ex.Message);
            }
            return els;

        }

        /// <summary>
        /// Single-element form of FindElementsByAttribute. The result is null when nothing matches
        /// or the query throws, and errors go to the console.
        /// </summary>
        public static async Task<HtmlElement> FindElementByAttribute(this WebView2DevToolsContext ctx,
            string Tag, string AttributeName, string AttributeValue)
        {

            HtmlElement el = null;
            string Query = Tag + "[" + AttributeName + "='" + AttributeValue + "']";
            try
            {
                el = await ctx?.QuerySelectorAsync(Query);
            }
            catch (Exception ex)
            {
                Console.WriteLine("FindElementByAttribute: " + Query + " => " + ex.Message);
            }
            return el;

        }

        public static async Task<HtmlElement> FindElementByAriaLabel(this WebView2DevToolsContext ctx,
            string Tag, string AttributeValue)
        {

            HtmlElement el = null;
            // For example, "button" and "Close" give button[aria-label='Close'], with the same
            // unescaped quoting as the other attribute queries.
            string Query = Tag + "[aria-label='" + AttributeValue + "']";
            try
            {
                el = await ctx?.QuerySelectorAsync(Query);
            }
            catch (Exception ex)
            {
                Console.WriteLine("FindElementByAriaLabel: " + Query + " => " + ex.Message);
            }
            return el;

        }

        /// <summary>
        /// When ctx is null, ctx?. yields a null task, and awaiting it throws
        /// NullReferenceException. That exception is caught here, so a null context returns null,
        /// as does an XPath query with no matches.
        /// </summary>
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true)
        {
            try
            {
                if (IsUseXPath)
                {
                    var els = await ctx?.XPathAsync(Query);
                    if (els.Length > 0)
                    {
                        var el = els.FirstOrDefault();
                        return (HtmlElement)el;
                    }
                }
                else
                {
                    return await ctx?.QuerySelectorAsync(Query);
                }
            }
            catch (NullReferenceException) { } // Ignore NullReferenceException
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Context-wide version of the Frame overload. An empty array means no match, and null
        /// means the lookup threw.
        /// </summary>
        public static async Task<HtmlElement[]> FindElementsSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true)
        {
            try
            {
                if (IsUseXPath)
                {
                    var els = await ctx?.XPathAsync(Query);
                    HtmlElement[] HEls = (HtmlElement[])els;
                    return HEls;
                }
                else
                {
                    var HEls = await ctx?.QuerySelectorAllAsync(Query);
                    return HEls;
                }
            }
            catch (NullReferenceException) { } // Ignore NullReferenceException
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// "Visible" here means the element's visible attribute equals the string "true", not its
        /// rendered state. Exceptions from GetAttributeAsync propagate, and the method returns null
        /// on timeout.
        /// </summary>
        public static async Task<HtmlElement> WaitElementVisible(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            for (int i = 0; i < (timeInMs / 100); i++)//Max Wait 30 Detik
            {
                var el = await FindElementSafe(ctx, Query, IsUseXPath);
                if (el is HtmlElement)
                {
                    var elDisplayed = await el.GetAttributeAsync<string>("visible");
                    if (elDisplayed == "true")
                    {
                        return el;
                    }
                }
                await Task.Delay(100);
            }
            return null;
        }


        /// <summary>
        /// Exceptions are caught per attempt and the loop goes on. An attempt that throws skips its
        /// 100 ms delay. On timeout this returns the last element found even if its visible
        /// attribute never became "true", or null.
        /// </summary>
        public static async Task<HtmlElement> WaitElementVisibleSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            HtmlElement el = null;
            for (int i = 0; i < (timeInMs / 100); i++)//Max Wait 30 Detik
            {
                try
                {
                    el = await FindElementSafe(ctx, Query, IsUseXPath);
                    if (el is HtmlElement)
                    {
                        var elDisplayed = await el.GetAttributeAsync<string>("visible");
                        if (elDisplayed == "true")
                        {
                            return el;
                        }
                    }
                    await Task.Delay(100);
                }
                catch (Exception) { }
            }
            return el;
        }

        /// <summary>
        /// Returns the first non-null lookup result, or null after timeInMs / 100 attempts.
        /// </summary>
        public static async Task<HtmlElement> WaitElement(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
            {

                var el = await FindElementSafe(ctx, Query, IsUseXPath);


                if (el != null) return el;
                await Task.Delay(100);
            }
            return null;
        }

        /// <summary>
        /// Succeeds only on a non-empty array. Empty and null results are both retried, and null is
        /// returned on timeout.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElements(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
            {
                var el = await FindElementsSafe(ctx, Query, IsUseXPath);
                if (el != null && el.Length > 0) return el;
                await Task.Delay(100);
            }
            return null;
        }


        /// <summary>
        /// Same polling as WaitElement. Because FindElementSafe already turns errors into null, a
        /// timeout returns null here as well.
        /// </summary>
        public static async Task<HtmlElement> WaitElementSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {
            HtmlElement el = null;
            try
            {
                for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
                {

                    el = await FindElementSafe(ctx, Query, IsUseXPath);


                    if (el != null) return el;
                    await Task.Delay(100);
                }
            }
            catch { }
            return el;
        }

        /// <summary>
        /// Returns as soon as a non-empty array is found. Otherwise it returns whatever the last
        /// attempt produced, an empty array or null.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, int timeInMs = 30000)
        {

            HtmlElement[] el = null;
            try
            {
                for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
                {
                    el = await FindElementsSafe(ctx, Query, IsUseXPath);
                    if (el != null && el.Length > 0) return el;
                    await Task.Delay(100);
                }
            }
            catch { }
            return el;
        }

        /// <summary>
        /// A single check with no waiting, using the same visible="true" attribute rule as
        /// WaitElementVisible.
        /// </summary>
        public static async Task<bool> IsVisible(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true)
        {

            var el = await FindElementSafe(ctx, Query, IsUseXPath);
            if (el is HtmlElement)
            {
                var elDisplayed = await el.GetAttributeAsync<string>("visible");
                if (elDisplayed == "true") return true;
            }
            return false;
        }


        /// <summary>
        /// A null element fails the is test and gives false. Otherwise the attribute's value is
        /// compared to MatchValue with ordinary string equality, which by default checks visible
        /// against "true".
        /// </summary>
        public static async Task<bool> IsMatchAttribute(this HtmlElement el, string Attribute = "visible", string MatchValue = "true")
        {

            if (el is HtmlElement)
            {
                var attr = await el.GetAttributeAsync<string>(Attribute);
                if (attr == MatchValue) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the element's textContent with surrounding whitespace trimmed. Default is
        /// returned for a null element or when reading the text throws.
        /// </summary>
        public static async Task<string> GetText(this HtmlElement el, string Default = "")
        {
            try
            {
                if (el is HtmlElement)
                {
                    string dt = await el.GetTextContentAsync();
                    return dt.Trim();
                }
            }
            catch { }
            return Default;
        }

        /// <summary>
        /// Same rule as the HtmlElement overload, for any Element.
        /// </summary>
        public static async Task<string> GetText(this Element el, string Default = "")
        {
            try
            {
                if (el is Element)
                {
                    string dt = await el.GetTextContentAsync();
                    return dt.Trim();
                }
            }
            catch { }
            return Default;
        }

        /// <summary>
        /// One lookup with no waiting. Default is returned when nothing matches or any step throws.
        /// </summary>
        public static async Task<string> GetTextSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, string Default = "")
        {
            try
            {
                var el = await FindElementSafe(ctx, Query, IsUseXPath);
                if (el is HtmlElement)
                {
                    string dt = await el.GetTextContentAsync();
                    return dt.Trim();
                }
            }
            catch { }
            return Default;
        }

        /// <summary>
        /// Returns the text of the first element found, even if that text is empty after trimming.
        /// Default is returned only on timeout or an exception.
        /// </summary>
        public static async Task<string> WaitGetTextSafe(this WebView2DevToolsContext ctx, string Query, bool IsUseXPath = true, string Default = "", int timeInMs = 30000)
        {
            try
            {
                for (int i = 0; i < (timeInMs / 100); i++)//Wait Maks 30 second
                {
                    var el = await FindElementSafe(ctx, Query, IsUseXPath);
                    if (el is HtmlElement)
                    {
                        string dt = await el.GetTextContentAsync();
                        return dt.Trim();
                    }
                    await Task.Delay(100);
                }
            }
            catch { }
            return Default;
        }

        //https://learn.microsoft.com/en-us/microsoft-edge/webview2/how-to/cookies
        public static async Task<string> ClearCache(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            // Holds the result: the control's current Source URL after clearing, or an empty
            // string when CoreWebView2 is not initialised or any step throws (the error goes to
            // App.Debug).
            string Hasil = "";
            try
            {
                if (webView.CoreWebView2 != null)
                {
                    var profile = webView.CoreWebView2.Profile;
                    await profile.ClearBrowsingDataAsync();
                    var cookieManager = webView.CoreWebView2.CookieManager;
                    cookieManager.DeleteAllCookies();
                    // The leading "javascript:" is read by the script engine as a statement label,
                    // so the script simply runs localStorage.clear(), for the current page's
                    // origin only.
                    await webView.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.clear()");
                    // Calls the DevTools protocol method Network.clearBrowserCache with an empty
                    // parameter object.
                    await webView.CoreWebView2.CallDevToolsProtocolMethodAsync("Network.clearBrowserCache", "{}");
                    Hasil = webView.Source.ToString();
                }
            }
            catch (Exception ex)
            {
                App.Debug("ClearCache : " + ex.Message, "Error");
            }
            return Hasil;

        }
    }
}
