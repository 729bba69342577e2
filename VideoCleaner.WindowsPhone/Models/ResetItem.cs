/*
 * Header is Name in upper case, or null when Name is null.
 */
namespace VideoCleaner.Models
{
    public class ResetItem
    {
        public string Name { get; set; }
        public string Tag { get; set; }

        public string Header
        {
            get { return Name == null ? null : Name.ToUpper(); }
        }
    }
}
