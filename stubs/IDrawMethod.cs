// Stand-in for the interface of the program that loads draw methods (MainFormWithIterface); that
// program is not in this repository.
using System;
using System.Collections.Generic;
namespace MainFormWithIterface
{
    /// <summary>
    /// A draw-method plug-in: the method names it answers to and the routine that draws them.
    /// </summary>
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
