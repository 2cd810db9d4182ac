/*
 * Holds an entry's name and a flag marking whether it is a folder.
 */
namespace SelreVia.EntityModels
{
    public class FileEntity
    {
        public string FileName { get; set; }

        public bool IsFolder { get; set; }
    }
}
