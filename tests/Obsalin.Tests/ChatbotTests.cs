using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the one ServerFixture and never run in parallel, so they
    /// all use the same loopback server and its in-memory data.
    /// </summary>
    [Collection("Server")]
    public class ChatbotTests
    {
        private readonly ServerFixture fx;

        public ChatbotTests(ServerFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Fails the test at once if init fails, so every test that uses this helper starts with a
        /// logged-in bot on the given account channel.
        /// </summary>
        private async Task<Chatbot> Botpress(int accountChannel = 1)
        {
            var bot = new Chatbot(null, "Eva", "Botpress", fx.Endpoint, "sales", "bot@obsalin.local", "bot123", "", accountChannel);
            Assert.False((await bot.BotInit()).IsError);
            return bot;
        }

        [Fact]
        public async Task Aiml_AnswersFromTheShippedFile()
        {
            // Only the engine is set and the rest keep their defaults. The expected replies below
            // follow the AIML file shipped with the bot, so editing that file means editing these
            // strings.
            var bot = new Chatbot(Engine: "AIML");
            var init = await bot.BotInit();
            Assert.False(init.IsError, init.ErrMsg);
            var rs = await bot.BotProcess("My name is Budi!");
            Assert.Equal("Nice to meet you, Budi.", rs.Data.Single().text);
            Assert.Equal("Hello! How can I help you today?", (await bot.BotProcess("hi")).Data.Single().text);
            Assert.Equal("Sorry, I do not understand. Please ask again.", (await bot.BotProcess("xyz")).Data.Single().text);
            Assert.Equal("Please see our price list for Pro plan.", (await bot.BotProcess("what is the price Pro plan")).Data.Single().text);
        }

        [Fact]
        public async Task Botpress_InitThenAText()
        {
            var bot = await Botpress();
            var rs = await bot.BotProcess("hello", "user-1");
            Assert.False(rs.IsError, rs.ErrMsg);
            Assert.Equal(new[] { "typing", "text" }, rs.Data.Select(r => r.type));
            // Data[1] is the text that follows the typing entry; the cast throws if the reply
            // types change order.
            var text = (BotResponseWrapped)rs.Data[1].payload;
            // Account channel 1 gives single stars and a real newline. Channel 2 keeps double
            // stars, and an unlisted channel such as 0 gets <br> in place of the newline (see the
            // test below).
            Assert.Equal("*Hi* \nthere", text.text);
            Assert.True(text.markdown);

            var echo = await bot.BotProcess("anything else");
            Assert.Equal("You said: anything else", echo.Data.Last().text);
        }

        [Fact]
        public async Task Botpress_EveryReplyTypeBecomesItsBotResponse()
        {
            var bot = await Botpress();
            var catalog = (await bot.BotProcess("catalog")).Data;
            Assert.Equal(new[] { "file", "image" }, catalog.Select(r => r.type));
            var file = (BotResponseCarousels)catalog[0].payload;
            Assert.Equal("Catalog 2026", file.title);
            // Only the end of the URL is checked, so the base address the server puts in front
            // does not matter.
            Assert.EndsWith("catalog.pdf", file.image);
            Assert.EndsWith("new.png", ((BotResponseCarousels)catalog[1].payload).image);

            var cards = (List<BotResponseCarousels>)(await bot.BotProcess("products")).Data.Single().payload;
            Assert.Equal(new[] { "Basic", "Pro" }, cards.Select(c => c.title));
            Assert.Equal("30000 contacts", cards[1].subtitle);
            Assert.NotNull(cards[0].actions);

            var city = (await bot.BotProcess("city")).Data.Single();
            Assert.Equal("Choose your city", city.text);
            Assert.Equal(new[] { "jkt", "bdg" }, ((List<BotResponseDropdowns>)city.payload).Select(o => o.value));

            var plan = (await bot.BotProcess("plan")).Data.Single();
            Assert.Equal("single-choice", plan.type);
            Assert.Equal(new[] { "Basic", "Pro" }, ((List<BotResponseSingleChoices>)plan.payload).Select(o => o.title));

            var help = (await bot.BotProcess("help")).Data.Single();
            Assert.Equal("What do you need?", help.text);
            Assert.Equal(new[] { "PRICE", "AGENT" }, ((List<BotResponseQuickReplyItem>)help.payload).Select(o => o.payload));
        }

        [Fact]
        public async Task Botpress_WrongPasswordAndUnknownBotAreErrors()
        {
            // After a failed init the bot holds no token. BotProcess then returns the server's 401
            // text as an error result rather than throwing.
            var bot = new Chatbot(null, "Eva", "Botpress", fx.Endpoint, "sales", "bot@obsalin.local", "wrong");
            var init = await bot.BotInit();
            Assert.True(init.IsError);
            Assert.Contains("Invalid email or password.", init.ErrMsg);
            var rs = await bot.BotProcess("hello");
            Assert.True(rs.IsError);
            Assert.Equal("Unauthorized: the token is missing or unknown.", rs.ErrMsg);

            bot = await Botpress();
            // The token from init is kept; only the bot name sent with each message changes.
            bot.Channel = "nobot";
            Assert.Equal("Bot \"nobot\" not found.", (await bot.BotProcess("hello")).ErrMsg);
        }

        [Fact]
        public async Task Botpress_AccountChannel2KeepsDoubleStars()
        {
            var two = await (await Botpress(accountChannel: 2)).BotProcess("hello");
            Assert.Equal("**Hi** \nthere", two.Data[1].text);
            var unlisted = await (await Botpress(accountChannel: 0)).BotProcess("hello");
            Assert.Equal("**Hi** <br>there", unlisted.Data[1].text);
            // Double quotes in the message come back as single quotes in the echo.
            var quotes = await (await Botpress(accountChannel: 1504)).BotProcess("it's \"ok\"");
            Assert.Equal("You said: it's 'ok'", quotes.Data.Last().text);
        }
    }
}
