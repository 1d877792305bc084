/*
 * Maps two sqlite-net entity classes onto the Pictures and Places tables, each with a
 * database-generated integer key; a picture holds its bytes and an integer PlaceId column.
 */
using SQLite;

namespace Germany.Data
{   
    [Table("Pictures")]
    public class Picture
    {
        /// <summary>
        /// Leave Id at zero when inserting; SQLite assigns the next key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int PlaceId { get; set; }
        public byte[] Content { get; set; }
    }

    [Table("Places")]
    public class Place
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool Home { get; set; }
        public int Type { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Rating { get; set; }
        public string Name { get; set; }
        public string Short { get; set; }
        public string Wikipedia { get; set; }
        public string Description { get; set; }
        public byte[] Icon { get; set; }
    }
}
