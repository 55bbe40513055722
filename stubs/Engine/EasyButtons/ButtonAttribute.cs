// Stand-in for EasyButtons.ButtonAttribute (the Easy Buttons editor plug-in): marks a method to show as a
// button in the inspector. Editor-only, so it does nothing here.
using System;

namespace EasyButtons
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ButtonAttribute : Attribute
    {
        public readonly string Name;
        public ButtonAttribute() { }
        public ButtonAttribute(string name) => Name = name;
    }
}
