namespace Obsalin.Sdk
{
    /// <summary>
    /// An item of a combo box: a code, shown by its name.
    /// </summary>
    public class ComboboxItem
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public ComboboxItem(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public override string ToString() => Name;
    }
}
