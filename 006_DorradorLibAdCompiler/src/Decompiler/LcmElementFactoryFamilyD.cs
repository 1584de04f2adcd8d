using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// Rebuilds the elements of a D-series project. Display-variable records are the same in
    /// every series. A D control differs from a V one only in how the 16-byte header packs its
    /// flags (Control.GetBinaryDSeriesBase): software control writes 0xFFFF as start X and the
    /// code in byte 4; audio puts 0x5 in the high nibble of byte 2 and the length - 1 in the high
    /// nibbles of bytes 4, 6 and 8, and stores no audio id. The header is rewritten in the V
    /// packing and handed to the V factory.
    /// </summary>
    public class LcmElementFactoryFamilyD : ILcmElementFactory
    {
        private readonly LcmElementFactoryFamilyV _factoryV = new LcmElementFactoryFamilyV();

        public Control CreateControl(CompiledControlBytes compiledControlBytes)
        {
            var rawBytes = compiledControlBytes.RawBytes;
            var softwareControl = rawBytes[2] == 0xFF && rawBytes[3] == 0xFF;
            var audio = !softwareControl && (rawBytes[2] & 0xF0) == 0x50;

            var vBytes = new CompiledControlBytes();
            vBytes.RawBytes.AddRange(rawBytes);
            var header = vBytes.RawBytes;

            if (softwareControl)
            {
                int code = rawBytes[4];
                header[2] = (byte)(0x80 | (code & 0xC0) >> 4);
                header[3] = 0x00;
                header[4] = (byte)((code & 0x3F) << 2);
                header[5] = 0x00;
            }
            else if (audio)
            {
                header[2] = (byte)(0x40 | rawBytes[2] & 0x0F);
                header[4] &= 0x0F;
                header[6] &= 0x0F;
                header[8] &= 0x0F;
            }

            var control = _factoryV.CreateControl(vBytes);

            if (control != null && audio)
            {
                control.AudioId = 0;
                control.AudioLength = (rawBytes[4] >> 4) + 1;
            }

            return control;
        }

        public DisplayVariable CreateDisplayVariable(CompiledDisplayVariableBytes compiledDisplayVariableBytes)
        {
            return _factoryV.CreateDisplayVariable(compiledDisplayVariableBytes);
        }
    }
}
