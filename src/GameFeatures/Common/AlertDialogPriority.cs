/*
 * Integer priority levels for alert dialogs, from VeryLow at 0 to Top at 400 in steps of 100.
 */
namespace GameFeatures.Common
{
    public static class AlertDialogPriority
    {
        public const int VeryLow = 0;
        public const int Low = 100;
        public const int Medium = 200;
        public const int High = 300;
        public const int Top = 400;
    }
}
