/// <summary>
/// Holds one input field for an input box: a label, its starting text, which is empty when not
/// given, and whether it is a password field; every constructor sets all three fields, with
/// IsPassword false unless passed.
/// </summary>
public struct InputBoxItem
{
    public string Label;
    public string Text;
    public bool IsPassword;

    public InputBoxItem(string label)
    {
        Label = label;
        Text = "";
        IsPassword = false;
    }
    public InputBoxItem(string label, string text)
    {
        Label = label;
        Text = text;
        IsPassword = false;
    }
    public InputBoxItem(string label, bool isPassword)
    {
        Label = label;
        Text = "";
        IsPassword = isPassword;
    }
    public InputBoxItem(string label, string text, bool isPassword)
    {
        Label = label;
        Text = text;
        IsPassword = isPassword;
    }
}
