namespace Obsalin
{
    /// <summary>
    /// A contact as the contact list gives it: the contact record IdPlus.
    /// </summary>
    public class Lead : IdPlus
    {
    }

    /// <summary>
    /// The contact that a campaign message goes to: the contact record IdPlus.
    /// </summary>
    public class CampaignContact : IdPlus
    {
    }
}
