// Stand-in for GZ.IdGenerator, which no registry serves: time-ordered ids (milliseconds, then the
// worker and a sequence), unique across generators made one after another in one process.
using System;

namespace GZ.IdGenerator
{
    public class IdGenerator
    {
        private static readonly object sync = new object();
        private static long lastId;
        private static readonly DateTime epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly long worker;

        public IdGenerator() : this(0, 0, 0) { }

        public IdGenerator(int workerId, int dataCenterId, int sequence)
        {
            worker = ((dataCenterId & 0x1F) << 5) | (workerId & 0x1F);
        }

        public long NextId()
        {
            lock (sync)
            {
                long ms = (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
                long id = (ms << 22) | (worker << 12);
                lastId = id > lastId ? id : lastId + 1;
                return lastId;
            }
        }
    }
}
