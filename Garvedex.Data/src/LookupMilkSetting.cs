/*
 * Setting row that holds a description and its value as a string.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkSetting
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
    }
}
