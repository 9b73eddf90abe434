/*
 * Carries one report line for display: its text, a color name and the report action it belongs to.
 * Both constructors prefix the text with " - " unless the action is ALL, and the two-argument one
 * uses DIConst.DefaultColor. Clone is a shallow copy; Dispose only clears the two strings.
 */
using DataImporterDAO;

namespace DICommon
{
    public class DIMessage : System.ICloneable, System.IDisposable
    {
        public string Message { get; set; }
        public string Color { get; set; }
        public DIEnum.ReportAction ReportAction { get; set; }
        public DIMessage()
        {
        }
        public DIMessage(DIEnum.ReportAction action, string message, string color)
        {
            ReportAction = action;
            Message = action == DIEnum.ReportAction.ALL ? message : " - " + message;
            Color = color;
        }
        public DIMessage(DIEnum.ReportAction action, string message)
        {
            ReportAction = action;
            Message = action == DIEnum.ReportAction.ALL ? message : " - " + message;
            Color = DIConst.DefaultColor;
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public void Dispose()
        {
            Message = null;
            Color = null;
        }
    }
}
