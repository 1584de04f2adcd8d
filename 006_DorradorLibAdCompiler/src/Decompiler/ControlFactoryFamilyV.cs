/*
 * Turns one compiled control record, held as a list of raw bytes, into a typed Control object.
 * CreateControl first wraps the record in BaseControlProperties, which decodes the common header
 * in bytes 0–15: picture id, corner coordinates, jump and effect ids, the type word, and flag bits
 * packed into the coordinates. The type word then picks either a BasicTouch or one of eight typed
 * controls. Each typed builder copies the decoded header fields and reads its own payload from
 * byte 17 onward of the same RawBytes list. Nothing is kept between calls, so each record is
 * decoded on its own.
 */
using System;
using System.Collections.Generic;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.AdCompiler.Controls;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// Every read here is by fixed index into RawBytes, so a record shorter than the layout its
    /// type needs makes the List indexer throw ArgumentOutOfRangeException. The header alone needs
    /// 16 bytes, and each builder below states its own minimum.
    /// </summary>
    public class ControlFactoryFamilyV : IControlFactory
    {
        /// <summary>
        /// Decodes the header fields that every control type shares, so the type-specific builders
        /// only have to read their payload bytes.
        /// </summary>
        private sealed class BaseControlProperties
        {
            /// <summary>
            /// Reads bytes 0–15 as eight 16-bit words through ByteOperations.ToInt16: picture id
            /// (0–1), the four corner coordinates (2–9), jump id (10–11), effect id (12–13) and
            /// type word (14–15). The order of the flag checks at the end matters. The audio check
            /// runs last, so a record with both flag bits set ends with the masked audio area, not
            /// the fixed software-control square.
            /// </summary>
            public BaseControlProperties(CompiledControlBytes compiledControlBytes)
            {
                List<byte> rawBytes = compiledControlBytes.RawBytes;
                short controlType = ByteOperations.ToInt16(rawBytes[14], rawBytes[15]);
                short ascii = controlType;
                short picId = ByteOperations.ToInt16(rawBytes[0], rawBytes[1]);
                short jumpId = ByteOperations.ToInt16(rawBytes[10], rawBytes[11]);
                // Any negative jump id becomes -1, so a stored -32768 and a stored -5 both come
                // out as -1. Zero and positive values pass through unchanged.
                jumpId = jumpId < 0 ? (short)-1 : jumpId;
                short fxId = ByteOperations.ToInt16(rawBytes[12], rawBytes[13]);
                // The effect id gets the same clamp: every negative value becomes -1.
                fxId = fxId < 0 ? (short)-1 : fxId;
                PicId = picId;
                JumpId = jumpId;
                FxId = fxId;


                // AsciiCode holds the raw type word. It is the ASCII code of a basic touch; the
                // factories of typed controls write 0 into the control objects instead.
                AsciiCode = ascii;
                short xInitial = ByteOperations.ToInt16(rawBytes[2], rawBytes[3]);
                short yInitial = ByteOperations.ToInt16(rawBytes[4], rawBytes[5]);
                short xFinal = ByteOperations.ToInt16(rawBytes[6], rawBytes[7]);
                short yFinal = ByteOperations.ToInt16(rawBytes[8], rawBytes[9]);

                // ControlType is filled only for typed controls. A basic touch keeps the default
                // 0, and CreateControl never reads ControlType in that case.
                IsBasicTouch = GetIsBasicTouch(controlType);
                if (!IsBasicTouch)
                    ControlType = GetControlType(controlType);
                // GetIsAutoSend needs 0xFE in the same byte that GetIsBasicTouch treats as a
                // typed-control marker. Auto-send can therefore be true only for typed controls,
                // never for a basic touch.
                IsAutoSend = GetIsAutoSend(controlType);
                Area = new Area(xInitial, yInitial, xFinal, yFinal);

                // Bit 0x80 of byte 1 of the X-start word marks a software control. Its code is
                // packed into the two start coordinates, so those no longer describe a region, and
                // the area is replaced by a fixed 0..20 square.
                IsSoftwareControl = GetIsSoftwareControl(xInitial);
                if (IsSoftwareControl)
                {
                    SoftwareControlCode = GetSoftwareControlCode(xInitial, yInitial);
                    Area = new Area(0, 0, 20, 20);
                }
                // Bit 0x40 of the same byte marks an audio player, whose id is packed into the end
                // coordinates. The & 0xFFF masks clear bits 12–15 of every corner word, so 0x4123
                // becomes 0x0123 and each coordinate falls in 0–4095.
                IsAudioPlayer = GetIsAudioPlayer(xInitial);
                if (IsAudioPlayer)
                {
                    AudioId = GetAudioId(xFinal, yFinal);
                    AudioLength = GetAudioLength();
                    Area = new Area(xInitial & 0xFFF, yInitial & 0xFFF, xFinal & 0xFFF, yFinal & 0xFFF);
                }
            }
            public int AsciiCode { get; }
            /// <summary>
            /// Byte 0 of the type word for typed controls; 0 for a basic touch.
            /// </summary>
            public int ControlType { get; }
            public int PicId { get; }
            public Area Area { get; }
            public int JumpId { get; }
            public int FxId { get; }
            public bool IsAutoSend { get; }
            public bool IsBasicTouch { get; }
            public bool IsSoftwareControl { get; }
            /// <summary>
            /// Stays 0 unless IsSoftwareControl is set; otherwise 0–255, as
            /// GetSoftwareControlCode's masks allow.
            /// </summary>
            public int SoftwareControlCode { get; }
            public bool IsAudioPlayer { get; }
            /// <summary>
            /// Stays 0 unless IsAudioPlayer is set; otherwise 0–4095, as GetAudioId's masks allow.
            /// </summary>
            public int AudioId { get; }
            public int AudioLength { get; }

            /// <summary>
            /// Byte 1 of the type word, as ByteOperations.ToByte indexes it, decides the case. The
            /// values 0xFF, 0xFE and 0xFD mark a typed control. Any other value, for example 0x00,
            /// means a basic touch, and the whole word is kept as its ASCII code.
            /// </summary>
            private static bool GetIsBasicTouch(int controlCode)
            {
                switch (ByteOperations.ToByte(controlCode, 1))
                {
                    case 0xFF:
                        return false;
                    case 0xFE:
                        return false;
                    case 0xFD:
                        return false;
                    default:
                        return true;
                }
            }
            /// <summary>
            /// Byte 0 of the type word selects the control kind. CreateControl compares it against
            /// the Control.ControlCodes values, so for example a word with 0xFF in byte 1 and the
            /// NumericInput code in byte 0 yields a NumericInput.
            /// </summary>
            private static int GetControlType(int controlCode)
            {
                return ByteOperations.ToByte(controlCode, 0);
            }
            /// <summary>
            /// True only for 0xFE; 0xFF and 0xFD give typed controls without auto-send.
            /// </summary>
            private static bool GetIsAutoSend(int controlCode)
            {
                if (ByteOperations.ToByte(controlCode, 1) == 0xFE)
                    return true;
                return false;
            }
            /// <summary>
            /// Tests only bit 7 of byte 1. GetIsAudioPlayer tests bit 6 of the same byte, so both
            /// flags can be set at once.
            /// </summary>
            private static bool GetIsSoftwareControl(int xInitial)
            {
                return (ByteOperations.ToByte(xInitial, 1) & 0x80) != 0;
            }
            /// <summary>
            /// Moves bits 2–3 of the X byte into result bits 6–7 and bits 2–7 of the Y byte into
            /// bits 0–5, giving 0–255. For example, X byte 0x8C and Y byte 0x54 give (0x8C0 &amp;
            /// 0xC0) | (0x15 &amp; 0x3F) = 0xC0 | 0x15 = 0xD5 (213). Bit 7 of the X byte, the
            /// software-control flag itself, is shifted above the mask and never reaches the code.
            /// </summary>
            private static int GetSoftwareControlCode(int xInitial, int yInitial)
            {
                byte inMSB = ByteOperations.ToByte(xInitial, 1);
                byte inLSB = ByteOperations.ToByte(yInitial, 1);
                return ((inMSB << 4) & 0xC0) | ((inLSB >> 2) & 0x3F);
            }
            /// <summary>
            /// Bit 6 of byte 1 of the X-start word; it is independent of the 0x80 software flag.
            /// </summary>
            private static bool GetIsAudioPlayer(int xInitial)
            {
                return (ByteOperations.ToByte(xInitial, 1) & 0x40) == 0x40;
            }
            /// <summary>
            /// Packs the bits like GetSoftwareControlCode but with a wider mask. Bits 2–7 of the
            /// X-end byte go into result bits 6–11 and bits 2–7 of the Y-end byte into bits 0–5, so
            /// ids run from 0 to 4095. For example, bytes 0x0C and 0x08 give 0xC0 | 0x02 = 0xC2
            /// (194).
            /// </summary>
            private static int GetAudioId(int xFinal, int yFinal)
            {
                byte inMSB = ByteOperations.ToByte(xFinal, 1);
                byte inLSB = ByteOperations.ToByte(yFinal, 1);
                return ((inMSB << 4) & 0xFC0) | ((inLSB >> 2) & 0x3F);
            }
            private static int GetAudioLength()
            {
                return 0; // Not Used
            }
        }
        /// <summary>
        /// Decodes the header once and passes it together with the raw record to one builder. Any
        /// of the three typed markers 0xFF, 0xFE or 0xFD reaches the same switch, because only byte
        /// 0 of the type word picks the builder. A kind byte that matches none of the eight handled
        /// codes returns null instead of throwing, so callers must handle a null result.
        /// </summary>
        public Control CreateControl(CompiledControlBytes compiledControlBytes)
        {
            ControlFactoryFamilyV.BaseControlProperties bp = new ControlFactoryFamilyV.BaseControlProperties(compiledControlBytes);
            if (bp.IsBasicTouch)
            {
                return CreateBasicTouch(bp, compiledControlBytes);
            }
            else
            {
                switch (bp.ControlType)
                {
                    case (int)Control.ControlCodes.NumericInput:
                        return CreateNumericInput(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.Popup:
                        return CreatePopup(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.Incremental:
                        return CreateIncrementalInput(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.SliderInput:
                        return CreateSliderInput(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.RtcInput:
                        return CreateRtcInput(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.SetValue:
                        return CreateSetValue(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.TextInput:
                        return CreateTextInput(bp, compiledControlBytes);
                    case (int)Control.ControlCodes.TouchStatus:
                        return CreateTouchStatus(bp, compiledControlBytes);
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// A basic touch has no payload, so only the decoded header is used and 16 bytes are
        /// enough. The type word is cast to ushort, so a word of 0x0041 gives AsciiCode 65. Fields
        /// with no place in the record get fixed values: empty name and description, OrderIndex -1
        /// and no image. Every builder below uses the same values.
        /// </summary>
        private BasicTouch CreateBasicTouch(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            BasicTouch basicTouch = new BasicTouch
            {
                Area = baseControlProperties.Area,
                AsciiCode = (ushort)baseControlProperties.AsciiCode,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.BasicTouch,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null

            };
            return basicTouch;
        }
        /// <summary>
        /// Needs at least 58 raw bytes, since it reads up to index 57. The payload holds the value
        /// pointer (17–18), value type (19), integer and decimal digit counts (20, 21), cursor
        /// point (22–25), font colour, library and width (26–29), cursor colour (30), show flag
        /// (31), the copy-from-another-picture block (33–47) and a 32-bit range (50–57).
        /// </summary>
        private NumericInput CreateNumericInput(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // Only a byte of exactly 0xFF at 49 enables the range; 0x01 leaves it off. The flags
            // at 31 and 33 instead accept any nonzero byte. For cursor colour, only 0x00 means red
            // and every other byte means black.
            var data = compiledControlBytes.RawBytes;
            NumericInput numericInput = new NumericInput
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.NumericInput,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                ValueType = (NumericInput.ValueTypes)System.Enum.ToObject(typeof(NumericInput.ValueTypes), data[19]),
                IntegerDigits = data[20],
                DecimalDigits = data[21],
                CursorTopRightPoint = new Coordinates(ByteOperations.ToInt16(data[22], data[23]), ByteOperations.ToInt16(data[24], data[25])),
                FontColor = (UInt16)ByteOperations.ToInt16(data[26], data[27]),
                LibId = data[28],
                FontHorizontalSize = data[29],
                CursorColor = (data[30] == 0x00) ? NumericInput.CursorColors.Red : NumericInput.CursorColors.Black,
                ShowCharacters = data[31] != 0x00,
                SourceOnOtherPicId = data[33] != 0x00,
                SourcePicId = ByteOperations.ToInt16(data[34], data[35]),
                SourceArea = new Area(ByteOperations.ToInt16(data[36], data[37]), ByteOperations.ToInt16(data[38], data[39]), ByteOperations.ToInt16(data[40], data[41]), ByteOperations.ToInt16(data[42], data[43])),
                TargetTopLeftPoint = new Coordinates(ByteOperations.ToInt16(data[44], data[45]), ByteOperations.ToInt16(data[46], data[47])),
                LimitRange = (data[49] == 0xFF),
                RangeMin = ByteOperations.ToInt32(data[50], data[51], data[52], data[53]),
                RangeMax = ByteOperations.ToInt32(data[54], data[55], data[56], data[57])
            };
            return numericInput;
        }
        /// <summary>
        /// Needs at least 35 raw bytes, since it reads up to index 34. The payload holds the value
        /// pointer (17–18), value type (19), source picture (20–21), source area corners (22–29)
        /// and target top-left X (30–31) and Y (33–34). Unlike NumericInput and RtcInput, it reads
        /// no flag for the other-picture source.
        /// </summary>
        private Popup CreatePopup(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // Enum.ToObject does not check its input, so a value-type byte outside the defined
            // members gives an undefined enum value rather than an exception. This holds for every
            // enum read in this class.
            var data = compiledControlBytes.RawBytes;
            Popup popup = new Popup
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.Popup,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                ValueType = (Popup.ValueTypes)System.Enum.ToObject(typeof(Popup.ValueTypes), data[19]),
                SourcePicId = ByteOperations.ToInt16(data[20], data[21]),
                SourceArea = new Area(ByteOperations.ToInt16(data[22], data[23]), ByteOperations.ToInt16(data[24], data[25]), ByteOperations.ToInt16(data[26], data[27]), ByteOperations.ToInt16(data[28], data[29])),
                TargetTopLeftPoint = new Coordinates(ByteOperations.ToInt16(data[30], data[31]), ByteOperations.ToInt16(data[33], data[34]))
            };
            return popup;
        }
        /// <summary>
        /// Needs at least 29 raw bytes, since it reads up to index 28. The payload holds the value
        /// pointer (17–18), value type (19), sign (20), loop (21), step (22–23) and a 16-bit range
        /// (24–27). This range is narrower than NumericInput's 32-bit one.
        /// </summary>
        private IncrementalInput CreateIncrementalInput(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // IncrementSign and Loop are true for any nonzero byte. ContinuousIncrement is
            // inverted: it is true only when byte 28 is 0x00.
            var data = compiledControlBytes.RawBytes;
            IncrementalInput incrementalInput = new IncrementalInput
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.Incremental,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                ValueType = (IncrementalInput.ValueTypes)System.Enum.ToObject(typeof(IncrementalInput.ValueTypes), data[19]),
                IncrementSign = data[20] != 0x00,
                Loop = data[21] != 0x00,
                IncrementValue = ByteOperations.ToInt16(data[22], data[23]),
                RangeMin = ByteOperations.ToInt16(data[24], data[25]),
                RangeMax = ByteOperations.ToInt16(data[26], data[27]),
                ContinuousIncrement = data[28] == 0x00
            };
            return incrementalInput;
        }
        /// <summary>
        /// Needs at least 32 raw bytes, since it reads up to index 31. Byte 19 holds two fields,
        /// and the range sits at 28–31, with bytes 20–27 not read here.
        /// </summary>
        private SliderInput CreateSliderInput(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // Byte 19 is split without shifting. The high nibble stays in place as the value type,
            // and the low nibble is the orientation. For example, 0x21 gives a ValueType of 0x20
            // and an orientation of 1, so the ValueTypes members must be multiples of 0x10 to
            // match.
            var data = compiledControlBytes.RawBytes;
            SliderInput sliderInput = new SliderInput
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.SliderInput,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                ValueType
                    = (SliderInput.ValueTypes)System.Enum.ToObject(typeof(SliderInput.ValueTypes), data[19] & 0xF0),
                SliderOrientation
                    = (SliderInput.SliderOrientations)System.Enum.ToObject(typeof(SliderInput.SliderOrientations),
                                                                            data[19] & 0x0F),
                RangeMin = ByteOperations.ToInt16(data[28], data[29]),
                RangeMax = ByteOperations.ToInt16(data[30], data[31])
            };
            return sliderInput;
        }
        /// <summary>
        /// Needs at least 45 raw bytes, since it reads up to index 44. No value pointer or value
        /// type is read. The payload starts at byte 20 with the cursor point (20–23), then font
        /// colour (24–25), library (26), width (27), cursor colour (28), the other-picture flag
        /// (29), source picture (30–31), source area (33–40) and target point (41–44).
        /// </summary>
        private RtcInput CreateRtcInput(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // The font colour word is cast from short to UInt16, so a stored -1 becomes 65535.
            // Cursor colour follows NumericInput: only 0x00 is red.
            var data = compiledControlBytes.RawBytes;
            RtcInput rtcInput = new RtcInput
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.RtcInput,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                CursorTopRightPoint =
                    new Coordinates(
                    ByteOperations.ToInt16(data[20], data[21]),
                    ByteOperations.ToInt16(data[22], data[23])),
                FontColor = (UInt16)ByteOperations.ToInt16(data[24], data[25]),
                LibId = data[26],
                FontHorizontalSize = data[27],
                CursorColor = (data[28] == 0x00) ? RtcInput.CursorColors.Red : RtcInput.CursorColors.Black,
                SourceOnOtherPicId = data[29] != 0x00,
                SourcePicId = ByteOperations.ToInt16(data[30], data[31]),
                SourceArea = new Area(ByteOperations.ToInt16(data[33], data[34]),
                                        ByteOperations.ToInt16(data[35], data[36]),
                                        ByteOperations.ToInt16(data[37], data[38]),
                                        ByteOperations.ToInt16(data[39], data[40])),
                TargetTopLeftPoint =
                    new Coordinates(
                    ByteOperations.ToInt16(data[41], data[42]),
                    ByteOperations.ToInt16(data[43], data[44]))
            };
            return rtcInput;
        }
        /// <summary>
        /// Needs at least 22 raw bytes, since it reads up to index 21. The payload holds the value
        /// pointer (17–18), value type (19) and the 16-bit value to write (20–21).
        /// </summary>
        private SetValue CreateSetValue(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            var data = compiledControlBytes.RawBytes;
            SetValue setValue = new SetValue
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.SetValue,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                ValueType = (SetValue.ValueTypes)System.Enum.ToObject(typeof(SetValue.ValueTypes), data[19]),
                ReturnValue = ByteOperations.ToInt16(data[20], data[21])
            };
            return setValue;
        }
        /// <summary>
        /// Needs at least 54 raw bytes, since it reads up to index 53. The payload holds the value
        /// pointer (17–18), text length (19), re-edit flag (20), library and font sizes (21–23),
        /// cursor colour (24), font colour (25–26), text area, status byte (31), the other-picture
        /// block (37–47), target point (49–52) and hide flag (53).
        /// </summary>
        private TextInput CreateTextInput(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // TextArea's corners come from 27–30 and 33–36, with the status byte at 31 read
            // between them. UpdateInputStatus is true only for exactly 0x55. ReEditInput is
            // inverted and is true when byte 20 is 0x00. HideCharacters and SourceOnOtherPicId
            // accept any nonzero byte.
            var data = compiledControlBytes.RawBytes;
            TextInput textInput = new TextInput
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.TextInput,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                ValuePointer = ByteOperations.ToInt16(data[17], data[18]),
                TextLength = data[19],
                ReEditInput = data[20] == 0x00,
                LibId = data[21],
                FontHorizontalSize = data[22],
                FontVerticalSize = data[23],
                CursorColor = (data[24] == 0x00) ? TextInput.CursorColors.Red : TextInput.CursorColors.Black,
                FontColor = (UInt16)ByteOperations.ToInt16(data[25], data[26]),
                TextArea = new Area(ByteOperations.ToInt16(data[27], data[28]),
                                    ByteOperations.ToInt16(data[29], data[30]),
                                    ByteOperations.ToInt16(data[33], data[34]),
                                    ByteOperations.ToInt16(data[35], data[36])),
                UpdateInputStatus = data[31] == 0x55,
                SourceOnOtherPicId = data[37] != 0x00,
                SourcePicId = ByteOperations.ToInt16(data[38], data[39]),
                SourceArea = new Area(ByteOperations.ToInt16(data[40], data[41]),
                                    ByteOperations.ToInt16(data[42], data[43]),
                                    ByteOperations.ToInt16(data[44], data[45]),
                                    ByteOperations.ToInt16(data[46], data[47])),
                TargetTopLeftPoint =
                    new Coordinates(
                    ByteOperations.ToInt16(data[49], data[50]),
                    ByteOperations.ToInt16(data[51], data[52])),
                HideCharacters = data[53] != 0x00
            };
            return textInput;
        }
        /// <summary>
        /// Needs at least 40 raw bytes, since it reads up to index 39. The payload is three 8-byte
        /// groups for press, hold and release, starting at 17, 25 and 33.
        /// </summary>
        private TouchStatus CreateTouchStatus(BaseControlProperties baseControlProperties, CompiledControlBytes compiledControlBytes)
        {
            // Each group uses the same offsets: op mode at +0, source pointer at +1..+2, target
            // pointer at +3..+4 and length at +6. For example, the hold group reads its mode from
            // 25, pointers from 26–29 and length from 31.
            var data = compiledControlBytes.RawBytes;
            TouchStatus touchStatus = new TouchStatus
            {
                Area = baseControlProperties.Area,
                AsciiCode = 0,
                AudioId = baseControlProperties.AudioId,
                AudioLength = baseControlProperties.AudioLength,
                ControlCode = Control.ControlCodes.TouchStatus,
                AutoSendData = baseControlProperties.IsAutoSend,
                PicId = baseControlProperties.PicId,
                JumpId = (short)baseControlProperties.JumpId,
                FxId = (short)baseControlProperties.FxId,
                PlayAudioSegment = baseControlProperties.IsAudioPlayer,
                SoftwareControl = baseControlProperties.IsSoftwareControl,
                SoftwareControlCode = baseControlProperties.SoftwareControlCode,
                Name = "",
                Description = "",
                OrderIndex = -1,
                Image = null,
                OpModePress = (TouchStatus.OpModes)System.Enum.ToObject(typeof(TouchStatus.OpModes), data[17]),
                VpSourcePress = ByteOperations.ToInt16(data[18], data[19]),
                VpTargetPress = ByteOperations.ToInt16(data[20], data[21]),
                LengthPress = data[23],
                OpModeHold = (TouchStatus.OpModes)System.Enum.ToObject(typeof(TouchStatus.OpModes), data[25]),
                VpSourceHold = ByteOperations.ToInt16(data[26], data[27]),
                VpTargetHold = ByteOperations.ToInt16(data[28], data[29]),
                LengthHold = data[31],
                OpModeRelease = (TouchStatus.OpModes)System.Enum.ToObject(typeof(TouchStatus.OpModes), data[33]),
                VpSourceRelease = ByteOperations.ToInt16(data[34], data[35]),
                VpTargetRelease = ByteOperations.ToInt16(data[36], data[37]),
                LengthRelease = data[39]
            };
            return touchStatus;
        }
    }
}
