/*
 * Factory contract that turns compiled byte records back into controls or display variables, one
 * element per call.
 */
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    public interface ILcmElementFactory
    {
        Control CreateControl(CompiledControlBytes compiledControlBytes);

        DisplayVariable CreateDisplayVariable(CompiledDisplayVariableBytes compiledDisplayVariableBytes);
    }
}
