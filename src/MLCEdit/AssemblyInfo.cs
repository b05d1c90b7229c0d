using System;
using System.Reflection;

namespace MLCEdit
{
    /// <summary>
    /// The program's name as the assembly's product attribute gives it; used as the caption of
    /// message boxes.
    /// </summary>
    public static class AssemblyInfo
    {
        public static string ProductName
        {
            get { return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute))).Product; }
        }
    }
}
