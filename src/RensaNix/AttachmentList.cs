/*
 * Holds a file name and a file path as two separate, unvalidated settable strings.
 */
namespace RensaNix
{
    public class AttachmentList
    {
        public string fileName
        {
            get;
            set;
        }

        public string filepath
        {
            get;
            set;
        }
    }
}
