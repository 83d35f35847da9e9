using System.Collections.Generic;
using LiteDB;

namespace WorshipTime
{
    /// <summary>
    /// A meeting item as stored in the "songs" collection: a song, or a Bible passage, video,
    /// picture, slideshow, YouTube link or PowerPoint file, told apart by the suffix of
    /// AugmentedTitle.
    /// </summary>
    public class Song
    {
        /// <summary>An ObjectId in the song database, the running order 0, 1, 2... in the meeting file.</summary>
        public BsonValue Id { get; set; }
        public string Title { get; set; }
        public string AugmentedTitle { get; set; }
        public string Author { get; set; }
        public string Copyright { get; set; }
        /// <summary>A colour name, or the path of a picture or video; for media items the file itself.</summary>
        public string Background { get; set; }
        /// <summary>Part name to its lines.</summary>
        public Dictionary<string, List<string>> Items { get; set; } = new Dictionary<string, List<string>>();
        /// <summary>The part names in the order they are sung.</summary>
        public List<string> ItemKeys { get; set; } = new List<string>();
        /// <summary>The song's chord sheet as an HTML page.</summary>
        public string ChordsData { get; set; }
    }
}
