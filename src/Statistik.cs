
/*
 * Holds two sets of 31 integer counters for one channel and one ThBln value: the B set under the
 * broadcast heading and the E set under extract. Two methods total each set.
 */
namespace Obsalin
{
    public class Statistik
    {
        public long Id { get; set; }
        public int ChannelId { get; set; }
        public string ThBln { get; set; }
        /* broadcast */
        public int T1B { get; set; }
        public int T2B { get; set; }
        public int T3B { get; set; }
        public int T4B { get; set; }
        public int T5B { get; set; }
        public int T6B { get; set; }
        public int T7B { get; set; }
        public int T8B { get; set; }
        public int T9B { get; set; }
        public int T10B { get; set; }
        public int T11B { get; set; }
        public int T12B { get; set; }
        public int T13B { get; set; }
        public int T14B { get; set; }
        public int T15B { get; set; }
        public int T16B { get; set; }
        public int T17B { get; set; }
        public int T18B { get; set; }
        public int T19B { get; set; }
        public int T20B { get; set; }
        public int T21B { get; set; }
        public int T22B { get; set; }
        public int T23B { get; set; }
        public int T24B { get; set; }
        public int T25B { get; set; }
        public int T26B { get; set; }
        public int T27B { get; set; }
        public int T28B { get; set; }
        public int T29B { get; set; }
        public int T30B { get; set; }
        public int T31B { get; set; }
        /* extract */
        public int T1E { get; set; }
        public int T2E { get; set; }
        public int T3E { get; set; }
        public int T4E { get; set; }
        public int T5E { get; set; }
        public int T6E { get; set; }
        public int T7E { get; set; }
        public int T8E { get; set; }
        public int T9E { get; set; }
        public int T10E { get; set; }
        public int T11E { get; set; }
        public int T12E { get; set; }
        public int T13E { get; set; }
        public int T14E { get; set; }
        public int T15E { get; set; }
        public int T16E { get; set; }
        public int T17E { get; set; }
        public int T18E { get; set; }
        public int T19E { get; set; }
        public int T20E { get; set; }
        public int T21E { get; set; }
        public int T22E { get; set; }
        public int T23E { get; set; }
        public int T24E { get; set; }
        public int T25E { get; set; }
        public int T26E { get; set; }
        public int T27E { get; set; }
        public int T28E { get; set; }
        public int T29E { get; set; }
        public int T30E { get; set; }
        public int T31E { get; set; }
        /// <summary>
        /// Adds all 31 B counters with plain int addition; for example, T1B = 10 and T31B = 2 with
        /// the rest 0 give 12. In an unchecked context, a sum past int.MaxValue wraps to a negative
        /// value instead of throwing.
        /// </summary>
        public int TotalBroadcast()
        {
            return T1B + T2B + T3B + T4B + T5B + T6B + T7B + T8B + T9B + T10B + T11B + T12B + T13B + T14B + T15B + T16B + T17B + T18B + T19B + T20B + T21B + T22B + T23B + T24B + T25B + T26B + T27B + T28B + T29B + T30B + T31B;
        }
        /// <summary>
        /// Does the same summing over the 31 E counters; T1E = 5 and T2E = 3 with the rest 0 give
        /// 8. Nothing checks that the counters are non-negative, so a negative entry lowers the
        /// total.
        /// </summary>
        public int TotalExtract()
        {
            return T1E + T2E + T3E + T4E + T5E + T6E + T7E + T8E + T9E + T10E + T11E + T12E + T13E + T14E + T15E + T16E + T17E + T18E + T19E + T20E + T21E + T22E + T23E + T24E + T25E + T26E + T27E + T28E + T29E + T30E + T31E;
        }
    }
}
