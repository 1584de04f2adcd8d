/*
 * Contract turning one compiled control's bytes into a Control object.
 */
using Dorrador.Lib.AdCompiler.Controls;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    public interface IControlFactory
    {
        Control CreateControl(CompiledControlBytes compiledControlBytes);
    }
}
