namespace Evtetor.Models
{
    public class Basic
    {
        // The running message shown on every page (CautionModels row 1).
        public static string RunningMessage { get; set; }
    }
}
