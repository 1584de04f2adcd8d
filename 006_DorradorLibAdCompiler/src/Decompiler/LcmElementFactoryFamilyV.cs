/*
 * Every call goes straight to one of two factory instances, which are created once and kept for
 * the object's lifetime. This class does no parsing of its own. LcmElementFactoryFamilyD hands it
 * control bytes whose header has already been rewritten in V packing.
 */
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// Rebuilds the elements of a V-series project: controls through ControlFactoryFamilyV,
    /// display variables through DisplayVariableFactory.
    /// </summary>
    public class LcmElementFactoryFamilyV : ILcmElementFactory
    {
        private readonly ControlFactoryFamilyV _controlFactory = new ControlFactoryFamilyV();

        private readonly DisplayVariableFactory _displayVariableFactory = new DisplayVariableFactory();

        public Control CreateControl(CompiledControlBytes compiledControlBytes)
        {
            return _controlFactory.CreateControl(compiledControlBytes);
        }

        public DisplayVariable CreateDisplayVariable(CompiledDisplayVariableBytes compiledDisplayVariableBytes)
        {
            return _displayVariableFactory.CreateDisplayVariable(compiledDisplayVariableBytes);
        }
    }
}
