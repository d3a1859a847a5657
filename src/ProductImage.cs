/*
 * Data holder with three strings, Type, Level and Data, and no logic.
 */
using System;

namespace Obsalin
{
    public class ProductImage
    {
        public string Type { get; set; }
        public string Level { get; set; }
        public string Data { get; set; }
    }
}
