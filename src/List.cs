/*
 * Minimal data holder of a long Id and a string Nm. Being non-generic, it does not clash with
 * List<T>, because C# tells the two apart by arity.
 */
namespace Obsalin
{
    public class List
    {
        public long Id { get; set; }
        public string Nm { get; set; }
    }
}
