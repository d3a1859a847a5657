/*
 * Gathers the options of one outgoing message: nullable flags, caption, quoting, mentions, sticker
 * details, media, attachment, buttons, list, location and contact cards. The constructor gives
 * every flag a value and sets mentionedJidList to an empty list, while the other lists and objects
 * start null.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class MessageSendOptionsShared
    {
        public bool? linkPreview { get; set; }
        public bool? sendAudioAsVoice { get; set; }
        public bool? sendVideoAsGif { get; set; }
        public bool? sendMediaAsSticker { get; set; }
        public bool? sendMediaAsDocument { get; set; }
        public bool? parseVCards { get; set; }
        public string caption { get; set; }
        public string quotedMessageId { get; set; }
        public object mentions { get; set; }
        public bool? sendSeen { get; set; }
        public string stickerAuthor { get; set; }
        public string stickerName { get; set; }
        public List<string> stickerCategories { get; set; }
        /// <summary>
        /// media and attachment are two separate fields of the same MessageMediaShared type.
        /// </summary>
        public MessageMediaShared media { get; set; }
        public object extra { get; set; }
        public List<string> mentionedJidList { get; set; }
        public object buttons { get; set; }
        public object list { get; set; }
        public MessageMediaShared attachment { get; set; }
        public object location { get; set; }
        public object contactCard { get; set; }
        public List<object> contactCardList { get; set; }
        public bool? sendVideoAsSticker { get; set; }

        public MessageSendOptionsShared()
        {
            // Link preview, vCard parsing and sendSeen default to true, while the audio, video,
            // sticker and document send modes default to false.
            linkPreview = true;
            sendAudioAsVoice = false;
            sendVideoAsGif = false;
            sendMediaAsSticker = false;
            sendMediaAsDocument = false;
            parseVCards = true;
            caption = null;
            quotedMessageId = null;
            mentions = null;
            sendSeen = true;
            stickerAuthor = null;
            stickerName = null;
            stickerCategories = null;
            media = null;
            extra = null;
            buttons = null;
            list = null;
            attachment = null;
            location = null;
            contactCard = null;
            contactCardList = null;
            // Only mentionedJidList gets a list here, so ids can be added to it directly;
            // stickerCategories and contactCardList need one assigned first.
            mentionedJidList = new List<string>();
        }
    }
}
