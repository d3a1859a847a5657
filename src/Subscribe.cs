/*
 * Subscribe pairs a Level string with an integer amount. FinalBerlangganan groups one Subscribe
 * per channel plus single storage and support entries.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class Subscribe
    {
        public string Level { get; set; }
        public int Data { get; set; }
    }
    public class FinalBerlangganan
    {
        public List<Subscribe> Channels { get; set; }
        public Subscribe Storage { get; set; }
        public Subscribe Support { get; set; }
    }
}
