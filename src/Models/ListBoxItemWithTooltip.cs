/*
 * Holds an id, a display value and tooltip text as settable properties.
 */
namespace DICommon.Models
{
    public class ListBoxItemWithTooltip
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public string Tooltip { get; set; }
    }
}
