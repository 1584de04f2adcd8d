/*
 * Rebuilds a typed DisplayVariable object from one compiled display-variable record, which is a
 * byte list plus a page and an order number. CreateDisplayVariable reads the type code at byte 1
 * and passes the whole record to one private reader per type. Code 18 is split further by the
 * 16-bit value at bytes 6–7. Every reader copies Page and Order into PicId and OrderIndex and
 * reads ParameterPointer from bytes 2–3. Fourteen of the sixteen readers also read ValuePointer
 * from bytes 6–7, and each then picks its own fields at fixed offsets. Type codes and submodes
 * with no reader give null.
 */
using System.Collections.Generic;

using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;

using UpstreamData = Dorrador.Lib.AdCompiler.Decompiler.CompiledDisplayVariableBytes;

namespace Dorrador.Lib.AdCompiler.Decompiler {
    /// <summary>
    /// The factory has no fields, so one instance can decode any number of records in any order,
    /// and calls do not affect each other. All knowledge of the byte layout sits in the private
    /// readers below, each keyed to one type code.
    /// </summary>
    public class DisplayVariableFactory {
        /// <summary>
        /// Dispatches on the type code and returns the matching subclass, or null when the code or
        /// the code-18 submode has no reader. Callers must handle a null result. RawBytes must hold
        /// at least two entries for the dispatch alone, and each reader needs more. Indexing a
        /// List&lt;byte&gt; past its Count throws ArgumentOutOfRangeException, so a short record
        /// fails here instead of returning null.
        /// </summary>
        public DisplayVariable CreateDisplayVariable(UpstreamData compiledDisplayVariableBytes) {

            // Byte 1 alone selects the reader, and byte 0 is not read anywhere in this class. The
            // cases below jump from 6 to 16, 19 to 32, and 34 to 37. Any value in those gaps falls
            // through the switch and reaches the final return null.
            byte displayType = compiledDisplayVariableBytes.RawBytes[1];
            switch (displayType) {

                case 0: {
                        return CreateDynamicIcon(compiledDisplayVariableBytes);
                    }
                case 1: {
                        return CreateAnimatedIcon(compiledDisplayVariableBytes);

                    }
                case 2: {
                        return CreateSliderDisplay(compiledDisplayVariableBytes);

                    }
                case 3: {
                        return CreateNumericArt(compiledDisplayVariableBytes);
                    }
                case 4: {
                        return CreateImageAnimation(compiledDisplayVariableBytes);
                    }

                case 5: {
                        return CreateRotatingIcon(compiledDisplayVariableBytes);
                    }
                case 6: {
                        return CreateBitwiseIcon(compiledDisplayVariableBytes);

                    }
                case 16: {
                        return CreateNumericDisplay(compiledDisplayVariableBytes);
                    }

                case 17: {
                        return CreateTextDisplay(compiledDisplayVariableBytes);
                    }

                case 18: {
                        // Combines bytes 6 and 7 high byte first: 0x00,0x01 gives 1 and selects
                        // the analog clock, while 0x01,0x00 gives 256 and matches neither case.
                        // Both readers reached from here also read their ValuePointer from these
                        // same two bytes. The submode value therefore also appears in that
                        // property.
                        int rtcMode = ((compiledDisplayVariableBytes.RawBytes[6] << 8) | compiledDisplayVariableBytes.RawBytes[7]);
                        switch (rtcMode) {
                            case 0: {
                                    return CreateRtcDisplay(compiledDisplayVariableBytes);
                                }
                            case 1: {
                                    return CreateAnalogClock(compiledDisplayVariableBytes);
                                }
                        }

                        // Reached for any code-18 record whose submode is neither 0 nor 1. It
                        // returns null in the same way as an unknown top-level type code.
                        return null;

                    }
                case 19: {
                        return CreateHexDisplay(compiledDisplayVariableBytes);
                    }
                case 32: {
                        return CreateTrendCurveDisplay(compiledDisplayVariableBytes);

                    }
                case 33: {
                        return CreateGraphicPrimitivesDisplay(compiledDisplayVariableBytes);
                    }
                case 34: {
                        return CreateTableDisplay(compiledDisplayVariableBytes);
                    }
                case 37: {
                        return CreateQrCodeDisplay(compiledDisplayVariableBytes);
                    }
            }
            // Reached for every type code without a case, such as 7 through 15 or 20 through 31.
            return null;
        }


        /// <summary>
        /// Reads a record that needs at least 22 bytes, with the last one read at index 21. Bytes 4
        /// and 5 are skipped. Name, Description and Image are not taken from the bytes and are set
        /// to empty strings and null, and InitialValue is set to -1. The other readers follow the
        /// same pattern.
        /// </summary>
        private DynamicIcon CreateDynamicIcon(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;

            // The values read into areaWidth and areaHeight become the first two Area arguments,
            // and the last two arguments are the same values plus 20. If the bytes yield 100 and
            // 50, the result is Area(100, 50, 120, 70).
            int areaWidth = ByteOperations.ToInt16(rawBytes[8], rawBytes[9]);
            int areaHeight = ByteOperations.ToInt16(rawBytes[10], rawBytes[11]);

            DynamicIcon dynamicIcon = new DynamicIcon {
                PicId = page,
                OrderIndex = order,
                ParameterPointer = ByteOperations.ToInt16(rawBytes[2],
                    rawBytes[3]),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer = ByteOperations.ToInt16(rawBytes[6],
                    rawBytes[7]),
                Area = new Area(areaWidth,
                                    areaHeight,
                                    areaWidth + 20,
                                    areaHeight + 20),
                RangeMin = ByteOperations.ToInt16(rawBytes[12], rawBytes[13]),
                RangeMax = ByteOperations.ToInt16(rawBytes[14], rawBytes[15]),
                IconMin = ByteOperations.ToInt16(rawBytes[16], rawBytes[17]),
                IconMax = ByteOperations.ToInt16(rawBytes[18], rawBytes[19])


            };
            // The cast reinterprets the byte as signed in an unchecked context: 0 to 127 stay the
            // same, while 128 becomes -128 and 255 becomes -1.
            dynamicIcon.LibId = (sbyte)rawBytes[20];
            // Only an exact zero gives NonTransparent. Any other value, whether 1 or 0xFF, gives
            // Transparent.
            dynamicIcon.Transparency = rawBytes[21] == 0 ? DynamicIcon.TransparencyModes.NonTransparent : DynamicIcon.TransparencyModes.Transparent;
            return dynamicIcon;
        }

        /// <summary>
        /// Needs at least 26 bytes, with index 25 holding the transparency flag. The area comes
        /// from bytes 8–11 with the same plus-20 rule as the dynamic icon. The record then lists a
        /// restart flag, two value bounds, three icon numbers, the LibId byte and the transparency
        /// byte.
        /// </summary>
        private AnimatedIcon CreateAnimatedIcon(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // In the byte stream, ValueStop (bytes 14–15) comes before ValueStart (bytes 16–17),
            // and IconStop (18–19) before IconStart (20–21). Swapping these offsets would silently
            // exchange the bounds. RestartAnimationFromFirstIcon is true for any nonzero 16-bit
            // value and false only for zero.
            Lib.AdCompiler.DisplayVariables.AnimatedIcon animatedIcon = new Lib.AdCompiler.DisplayVariables.AnimatedIcon {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer =
                    ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area =
                    new Area(
                        ByteOperations.ToInt16(
                            rawBytes[8],
                            rawBytes[9]
                        ),
                        ByteOperations.ToInt16(
                            rawBytes[10],
                            rawBytes[11]
                        ),
                        ByteOperations.ToInt16(
                            rawBytes[8],
                            rawBytes[9]
                        ) + 20,
                        ByteOperations.ToInt16(
                            rawBytes[10],
                            rawBytes[11]
                        ) + 20
                    ),
                RestartAnimationFromFirstIcon =
                    ByteOperations.ToInt16(
                        rawBytes[12],
                        rawBytes[13]
                    ) == 0 ? false : true,
                ValueStop =
                    ByteOperations.ToInt16(
                        rawBytes[14],
                        rawBytes[15]
                    ),

                ValueStart =
                    ByteOperations.ToInt16(
                        rawBytes[16],
                        rawBytes[17]
                    ),



                IconStop =
                    ByteOperations.ToInt16(
                        rawBytes[18],
                        rawBytes[19]
                    ),

                IconStart =
                    ByteOperations.ToInt16(
                        rawBytes[20],
                        rawBytes[21]
                    ),
                IconEnd =
                    ByteOperations.ToInt16(
                        rawBytes[22],
                        rawBytes[23]
                    ),
                LibId = (sbyte)rawBytes[24],
                Transparency =
                    rawBytes[25] == 0 ?
                        Lib.AdCompiler.DisplayVariables.AnimatedIcon.TransparencyModes.NonTransparent :
                        Lib.AdCompiler.DisplayVariables.AnimatedIcon.TransparencyModes.Transparent,
            };
            return animatedIcon;
        }

        /// <summary>
        /// Needs at least 25 bytes, with index 24 holding the value type. Bytes 4–5 and 17 are not
        /// read. SliderIcon and SliderIconOffset each come from one byte, 16 and 20, not from a
        /// byte pair.
        /// </summary>
        private SliderDisplay CreateSliderDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;

            // Only a zero byte gives Horizontal, and any other value gives Vertical. This choice
            // also decides which way the area is assembled below.
            SliderDisplay.SliderOrientations orientation = rawBytes[21] == 0 ? SliderDisplay.SliderOrientations.Horizontal : SliderDisplay.SliderOrientations.Vertical;

            // Three 16-bit values feed the area: one from bytes 12–13, a second from 14–15 and a
            // third from 18–19. Their roles in the Area arguments depend on the orientation chosen
            // above.
            int areaMainDimension = ByteOperations.ToInt16(
                    rawBytes[12],
                    rawBytes[13]
            );
            int areaSecondaryDimension = ByteOperations.ToInt16(
                rawBytes[14],
                    rawBytes[15]
            );
            int areaSecondaryPosition = ByteOperations.ToInt16(
                rawBytes[18],
                    rawBytes[19]
                );
            // The switch covers both enum values, so area is always assigned before use. For
            // example, with bytes giving 10, 200 and 40, horizontal yields Area(10, 40, 200, 60),
            // and vertical swaps the pairs to Area(40, 10, 60, 200). The plus-20 always applies to
            // the value from bytes 18–19.
            Area area = null;
            switch (orientation) {
                case SliderDisplay.SliderOrientations.Horizontal:
                    area = new Area(areaMainDimension, areaSecondaryPosition, areaSecondaryDimension, areaSecondaryPosition + 20);
                    break;
                case SliderDisplay.SliderOrientations.Vertical:
                    area = new Area(areaSecondaryPosition, areaMainDimension, areaSecondaryPosition + 20, areaSecondaryDimension);
                    break;
            }

            // Enum.ToObject does not check that byte 24 names a defined ValueTypes member. An
            // undefined number is kept as that numeric value instead of throwing, so later code
            // may meet an enum value with no name.
            return new SliderDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer = ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                RangeMin = ByteOperations.ToInt16(
                    rawBytes[8],
                        rawBytes[9]
                ),
                RangeMax = ByteOperations.ToInt16(
                    rawBytes[10],
                        rawBytes[11]
                ),
                Area = area,
                SliderIcon = rawBytes[16],
                SliderIconOffset = rawBytes[20],
                SliderOrientation = orientation,
                LibId = rawBytes[22],
                Transparency = rawBytes[23] == 0 ?
                        SliderDisplay.TransparencyModes.NonTransparent :
                        SliderDisplay.TransparencyModes.Transparent,
                ValueType = (SliderDisplay.ValueTypes) System.Enum.ToObject(typeof(SliderDisplay.ValueTypes),
                    rawBytes[24])
            };
        }

        /// <summary>
        /// Needs at least 20 bytes, with index 19 holding the text alignment. The area uses bytes
        /// 8–11 with the plus-20 rule. Only one icon number, NumericArtIcon0, is stored, from bytes
        /// 12–13.
        /// </summary>
        private NumericArt CreateNumericArt(UpstreamData compiledDisplayVariableBytes

            ) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            int areaWidth = ByteOperations.ToInt16(rawBytes[8],
                rawBytes[9]);
            int areaHeight = ByteOperations.ToInt16(rawBytes[10],
                rawBytes[11]);
            // IntegerDigits and DecimalDigits are single unsigned bytes, so each ranges from 0 to
            // 255. ValueType and TextAlignment pass through Enum.ToObject, which keeps undefined
            // byte values rather than rejecting them.
            return new NumericArt {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(rawBytes[2],
                        rawBytes[3]),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area = new Area(areaWidth, areaHeight, areaWidth + 20, areaHeight + 20),
                NumericArtIcon0 = ByteOperations.ToInt16(
                        rawBytes[12],
                        rawBytes[13]
                    ),
                LibId = (sbyte)rawBytes[14],
                Transparency = rawBytes[15] == 0 ? NumericArt.TransparencyModes.NonTransparent : NumericArt.TransparencyModes.Transparent,
                IntegerDigits = rawBytes[16],
                DecimalDigits = rawBytes[17],
                ValueType = (NumericArt.ValueTypes) System.Enum.ToObject(typeof(NumericArt.ValueTypes),
                    rawBytes[18]),
                TextAlignment = (NumericArt.TextAlignments) System.Enum.ToObject(typeof(NumericArt.TextAlignments),
                    rawBytes[19])
            };
        }

        /// <summary>
        /// Needs only 13 bytes, with index 12 holding FrameTime. This reader sets neither
        /// ValuePointer nor InitialValue, and bytes 4–7 are not read. FirstFrame and LastFrame come
        /// from bytes 8–9 and 10–11, and FrameTime is one byte from 0 to 255.
        /// </summary>
        private ImageAnimation CreateImageAnimation(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;

            // No position is read from the record, so every decoded image animation gets the same
            // Area(0, 0, 20, 20), whatever its bytes hold.
            return new ImageAnimation {
                PicId = page,
                OrderIndex = order,
                ParameterPointer = ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]),
                Name = "",
                Description = "",
                Image = null,
                Area = new Area(0, 0, 20, 20),
                FirstFrame = ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                LastFrame = ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                FrameTime = rawBytes[12]
            };
        }

        /// <summary>
        /// Needs at least 29 bytes, with index 28 holding transparency. The icon number is one byte
        /// at 8, and byte 9 is skipped. The icon centre pair comes next at 10–13.
        /// </summary>
        private RotatingIcon CreateRotatingIcon(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;


            // This reader takes its area position from bytes 14–17, not the 8–11 used by most
            // other readers. The plus-20 rule still applies.
            int areaX = ByteOperations.ToInt16(rawBytes[14],
                rawBytes[15]);
            int areaY = ByteOperations.ToInt16(rawBytes[16],
                rawBytes[17]);
            // RangeMin and RangeMax (18–21) are paired with AngleMin and AngleMax (22–25). Each of
            // the four is a separate 16-bit read. ValueType at byte 26 passes through
            // Enum.ToObject unchecked.
            return new RotatingIcon {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                RotatinIconIcon = rawBytes[8],
                IconCenter = new Coordinates(
                        ByteOperations.ToInt16(
                                rawBytes[10],
                                rawBytes[11]
                            ),
                        ByteOperations.ToInt16(
                                rawBytes[12],
                                rawBytes[13]
                            )
                    ),
                Area = new Area(areaX, areaY, areaX + 20, areaY + 20),
                RangeMin = ByteOperations.ToInt16(
                        rawBytes[18],
                        rawBytes[19]
                    ),
                RangeMax = ByteOperations.ToInt16(
                        rawBytes[20],
                        rawBytes[21]
                    ),
                AngleMin = ByteOperations.ToInt16(
                        rawBytes[22],
                        rawBytes[23]
                    ),
                AngleMax = ByteOperations.ToInt16(
                        rawBytes[24],
                        rawBytes[25]
                    ),
                ValueType = (RotatingIcon.ValueTypes) System.Enum.ToObject(typeof(RotatingIcon.ValueTypes),
                        rawBytes[26]),
                LibId = (sbyte)rawBytes[27],
                Transparency = rawBytes[28] == 0 ? RotatingIcon.TransparencyModes.NonTransparent : RotatingIcon.TransparencyModes.Transparent
            };
        }


        /// <summary>
        /// Needs at least 30 bytes, with the last field, Spacing, at 28–29. Bytes 8–9 hold an extra
        /// pointer, and 10–11 hold the active-bit mask. Single bytes 12 to 15 hold display mode,
        /// alignment, transparency and LibId. Two icon-range pairs follow at 16–23.
        /// </summary>
        private BitwiseIcon CreateBitwiseIcon(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;

            // The ushort cast keeps the 16-bit pattern of ActiveBits in an unchecked context. If
            // ToInt16 returns -1, ActiveBits becomes 65535 with all sixteen bits set. Area is read
            // from bytes 24–27, after the icon fields, unlike most readers, which use 8–11.
            return new BitwiseIcon {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer =
                    ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                AuxiliaryPointer =
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                ActiveBits =
                    (ushort) ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                DisplayMode =
                    (BitwiseIcon.DisplayModes) System.Enum.ToObject(typeof(BitwiseIcon.DisplayModes),
                    rawBytes[12]),
                AlignmentMode =
                    (BitwiseIcon.AlignmentModes) System.Enum.ToObject(typeof(BitwiseIcon.AlignmentModes),
                    rawBytes[13]),
                Transparency =
                    rawBytes[14] == 0 ? BitwiseIcon.TransparencyModes.NonTransparent : BitwiseIcon.TransparencyModes.Transparent,
                LibId =
                    rawBytes[15],
                IconStartStop0 =
                    ByteOperations.ToInt16(
                        rawBytes[16],
                        rawBytes[17]
                    ),
                IconEnd0 =
                    ByteOperations.ToInt16(
                        rawBytes[18],
                        rawBytes[19]
                    ),
                IconStartStop1 =
                    ByteOperations.ToInt16(
                        rawBytes[20],
                        rawBytes[21]
                    ),
                IconEnd1 =
                    ByteOperations.ToInt16(
                        rawBytes[22],
                        rawBytes[23]
                    ),
                Area = new Area(
                    ByteOperations.ToInt16(
                        rawBytes[24],
                        rawBytes[25]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[26],
                        rawBytes[27]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[24],
                        rawBytes[25]
                    ) + 20,
                    ByteOperations.ToInt16(
                        rawBytes[26],
                        rawBytes[27]
                    ) + 20
                ),
                Spacing =
                    ByteOperations.ToInt16(
                        rawBytes[28],
                        rawBytes[29]
                    )
            };
        }
        /// <summary>
        /// Needs at least 21 bytes plus the unit text length stored at byte 20. A length of 5
        /// therefore needs 26 bytes. The fixed fields run from 8 to 19: area at 8–11, colour at
        /// 12–13, then single bytes for LibId, font size, alignment, digit counts and value type.
        /// </summary>
        private NumericDisplay CreateNumericDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // Builds the unit string one byte at a time. Each byte is cast directly to char, so
            // byte 0x6B becomes 'k' and bytes above 0x7F map to U+0080–U+00FF. A length of 0
            // leaves the string empty. A length that runs past the list end throws
            // ArgumentOutOfRangeException.
            string unity = "";
            byte unityLength = rawBytes[20];
            for (int j = 0; j < unityLength; j++) {
                unity += ((char) rawBytes[21 + j]).ToString();
            }

            // Starts as TwoBytes so that any code outside 0–6 keeps that value. This explicit
            // switch maps each known code by name instead of using Enum.ToObject, so an unknown
            // byte never yields an unnamed enum value here.
            NumericDisplay.ValueTypes valueType = NumericDisplay.ValueTypes.TwoBytes;
            switch (rawBytes[19]) {
                case 0:
                    valueType = NumericDisplay.ValueTypes.TwoBytes;
                    break;
                case 1:
                    valueType = NumericDisplay.ValueTypes.FourBytes;
                    break;
                case 2:
                    valueType = NumericDisplay.ValueTypes.HighByte;
                    break;
                case 3:
                    valueType = NumericDisplay.ValueTypes.LowByte;
                    break;
                case 4:
                    valueType = NumericDisplay.ValueTypes.EightBytes;
                    break;
                case 5:
                    valueType = NumericDisplay.ValueTypes.TwoBytesUnsigned;
                    break;
                case 6:
                    valueType = NumericDisplay.ValueTypes.FourBytesUnsigned;
                    break;

            }

            // Masking with 0xFFFF keeps only the low 16 bits. If ToInt16 yields a negative number,
            // such as -1, FontColor becomes 65535 instead of staying negative. The same mask is
            // used for every colour field in this class.
            return new NumericDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer = ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = -1,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area = new Area(
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ) + 20,
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ) + 20
                ),
                FontColor =
                    0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[12],
                        rawBytes[13]
                    )),
                LibId = (sbyte)rawBytes[14],
                FontHorizontalSize = rawBytes[15],
                TextAlignment = (NumericDisplay.TextAlignments) System.Enum.ToObject(typeof(NumericDisplay.TextAlignments),
                rawBytes[16]),
                IntegerDigits = rawBytes[17],
                DecimalDigits = rawBytes[18],
                ValueType = valueType,

                Unity = unity
            };
        }

        /// <summary>
        /// Needs at least 31 bytes, with index 30 holding LineSpacing. Bytes 8–11 and 25 are not
        /// read. The area here is four independent 16-bit values (14–21) rather than a point plus
        /// 20. InitialValue is an empty string because the value type is always String.
        /// </summary>
        private TextDisplay CreateTextDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // Byte 28 packs two fields: bit 0x80 sets FixedSpacing, and the low seven bits give
            // the encoding number. For example, 0x85 gives FixedSpacing true and encoding 5, while
            // 0x05 gives false and 5. Enum.ToObject keeps an encoding number even if no member
            // defines it.
            return new TextDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = "",
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                ValueType = TextDisplay.ValueTypes.String,
                FontColor =
                    0xFFFF & (ByteOperations.ToInt16(rawBytes[12],
                    rawBytes[13])),
                Area = new Area(
                    ByteOperations.ToInt16(rawBytes[14], rawBytes[15]),
                    ByteOperations.ToInt16(rawBytes[16], rawBytes[17]),
                    ByteOperations.ToInt16(rawBytes[18], rawBytes[19]),
                    ByteOperations.ToInt16(rawBytes[20], rawBytes[21])
                ),
                TextLength =
                    ByteOperations.ToInt16(rawBytes[22],
                    rawBytes[23]),
                LibId = (sbyte)rawBytes[24],
                FontHorizontalSize = rawBytes[26],
                FontVerticalSize = rawBytes[27],
                FixedSpacing = (rawBytes[28] & 0x80) == 0x80,
                FontEncoding = (TextDisplay.Encodings) System.Enum.ToObject(typeof(TextDisplay.Encodings),
                    (rawBytes[28] & 0x7F)),
                CharacterSpacing = rawBytes[29],
                LineSpacing = rawBytes[30]
            };
        }

        /// <summary>
        /// Reached only for type 18 with submode 0. The record needs at least 32 bytes, because the
        /// date format takes the 16 bytes from index 16 to 31. InitialValue is not set. The area
        /// uses bytes 8–11 with the plus-20 rule.
        /// </summary>
        private RtcDisplay CreateRtcDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // Each of the 16 bytes becomes one char, and the chars are joined without a separator.
            // Zero bytes are kept as NUL characters, not trimmed, so DateFormat is always exactly
            // 16 characters long. GetRange throws ArgumentException when fewer than 32 bytes
            // exist.
            return new RtcDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area = new Area(
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ) + 20,
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ) + 20
                ),
                FontColor = 0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[12],
                         rawBytes[13]
                    )),
                LibId = rawBytes[14],
                FontHorizontalSize = rawBytes[15],
                DateFormat = string.Join("", rawBytes.GetRange(16, 16).ConvertAll(delegate (byte x) { return (char) x; }))
            };
        }

        /// <summary>
        /// Reached only for type 18 with submode 1. Needs at least 31 bytes, with LibId at index
        /// 30. Three hand records follow the area, each made of a 16-bit icon number and a centre
        /// pair: hour at 12–17, minute at 18–23 and seconds at 24–29.
        /// </summary>
        private AnalogClock CreateAnalogClock(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            return new AnalogClock {
                PicId = page,
                OrderIndex = order,
                ParameterPointer = ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area = new Area(
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ) + 20,
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ) + 20
                ),
                HourHandIcon = ByteOperations.ToInt16(
                                rawBytes[12],
                         rawBytes[13]
                    ),
                HourHandCenter = new Coordinates(
                     ByteOperations.ToInt16(
                                rawBytes[14],
                                rawBytes[15]
                    ),
                                     ByteOperations.ToInt16(
                                rawBytes[16],
                                rawBytes[17]
            )
                ),
                MinuteHandIcon = ByteOperations.ToInt16(
                     rawBytes[18],
                     rawBytes[19]
                    ),
                MinuteHandCenter = new Coordinates(
                        ByteOperations.ToInt16(
                                rawBytes[20],
                                rawBytes[21]
                    ),
                                     ByteOperations.ToInt16(
                                rawBytes[22],
                                rawBytes[23]
                        )
                ),
                SecondsHandIcon = ByteOperations.ToInt16(
                                rawBytes[24],
                         rawBytes[25]
                    ),
                SecondHandCenter = new Coordinates(
                     ByteOperations.ToInt16(
                                rawBytes[26],
                                rawBytes[27]
                    ),
                                     ByteOperations.ToInt16(
                                rawBytes[28],
                                rawBytes[29]
            )
                ),
                LibId = rawBytes[30]
            };
        }

        /// <summary>
        /// Needs at least 32 bytes, because the separator format ends at index 31. BytesToShow,
        /// LibId and the font size are single bytes at 14, 15 and 16. LibId is cast to sbyte, so
        /// values above 127 become negative.
        /// </summary>
        private HexDisplay CreateHexDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // Copies the 15 bytes from index 17 to 31 as chars and joins them without trimming.
            // Zero bytes stay as NUL characters, and SeparatorFormat always has length 15.
            return new HexDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]),
                Name = "",
                Description = "",
                Image = null,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                    ),
                Area = new Area(
                        ByteOperations.ToInt16(
                            rawBytes[8],
                            rawBytes[9]
                        ),
                        ByteOperations.ToInt16(
                            rawBytes[10],
                            rawBytes[11]
                        ),
                        ByteOperations.ToInt16(
                            rawBytes[8],
                            rawBytes[9]
                        ) + 20,
                        ByteOperations.ToInt16(
                            rawBytes[10],
                            rawBytes[11]
                    ) + 20
                ),
                FontColor =
                    0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[12],
                        rawBytes[13]
                    )),
                BytesToShow =
                    rawBytes[14],
                LibId =
                    (sbyte)rawBytes[15],
                FontHorizontalSize =
                    rawBytes[16],
                SeparatorFormat =
                    string.Join("", rawBytes.GetRange(17, 15).ConvertAll(x => (char) x))
            };
        }

        /// <summary>
        /// Needs at least 26 bytes, with index 25 holding HorizontalIncrement. This reader sets no
        /// ValuePointer or InitialValue, and bytes 4–7 are not read. The area is four independent
        /// 16-bit values at 8–15.
        /// </summary>
        private TrendCurveDisplay CreateTrendCurveDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            return new TrendCurveDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                Area = new Area(
                        ByteOperations.ToInt16(
                                rawBytes[8],
                                rawBytes[9]
                        ),
                        ByteOperations.ToInt16(
                                rawBytes[10],
                                rawBytes[11]
                        ),
                        ByteOperations.ToInt16(
                                rawBytes[12],
                                rawBytes[13]
                        ),
                        ByteOperations.ToInt16(
                                rawBytes[14],
                                rawBytes[15]
                        )
                    ),
                VerticalOrigin = ByteOperations.ToInt16(
                    rawBytes[16],
                        rawBytes[17]
                ),
                VerticalOriginValue = ByteOperations.ToInt16(
                     rawBytes[18],
                        rawBytes[19]
                ),
                CurveColor =
                    0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[20],
                        rawBytes[21]
                    )),
                VerticalZoom = (ByteOperations.ToInt16(
                    rawBytes[22],
                        rawBytes[23]
                    )),
                Channel = rawBytes[24],
                HorizontalIncrement = rawBytes[25]
            };
        }

        /// <summary>
        /// Needs at least 21 bytes, because the dash pattern ends at index 20. The area is four
        /// independent 16-bit values at 8–15.
        /// </summary>
        private GraphicPrimitivesDisplay CreateGraphicPrimitivesDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;

            // UseDashedLine is true only when byte 16 equals exactly 0x5A. Any other value,
            // including 1 or 0xFF, gives false. DashPattern is still read from bytes 17–20 through
            // ToInt32, whatever the flag is.
            return new GraphicPrimitivesDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                   ByteOperations.ToInt16(
                       rawBytes[2],
                       rawBytes[3]
                   ),
                Name = "",
                Description = "",
                Image = null,
                ValuePointer = ByteOperations.ToInt16(
                       rawBytes[6],
                        rawBytes[7]
                   ),
                Area = new Area(
                       ByteOperations.ToInt16(
                               rawBytes[8],
                               rawBytes[9]
                       ),
                       ByteOperations.ToInt16(
                               rawBytes[10],
                               rawBytes[11]
                       ),
                       ByteOperations.ToInt16(
                               rawBytes[12],
                               rawBytes[13]
                       ),
                       ByteOperations.ToInt16(
                               rawBytes[14],
                               rawBytes[15]
                       )
                   ),
                UseDashedLine = rawBytes[16] == 0x5A,
                DashPattern = ByteOperations.ToInt32(
                       rawBytes[17],
                       rawBytes[18],
                       rawBytes[19],
                       rawBytes[20]
                   )

            };
        }
        /// <summary>
        /// Needs at least 32 bytes, with index 31 holding the row-header flag. Bytes 8–12 are
        /// single-byte counts and positions, so each ranges from 0 to 255. Byte 27 is not read, and
        /// the area is four independent 16-bit values at 14–21.
        /// </summary>
        private TableDisplay CreateTableDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            // Byte 13 packs four fields. Bit 0x80 gives FixedSpacing, and bit 0x40 picks Number
            // over Text. A clear bit 0x20 means ShowBorder is true, and the low nibble 0x0F is the
            // encoding. Bit 0x10 is not read. For example, 0xC3 gives fixed spacing, Number, a
            // shown border and encoding 3. Bytes 30 and 31 are also inverted: zero means the
            // header is shown.
            return new TableDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                    ),
                Name = "",
                Description = "",
                Image = null,
                InitialValue = "",
                ValuePointer =
                    ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                   ),
                ColumnCount = rawBytes[8],
                RowCount = rawBytes[9],
                FirstColumn =
                            rawBytes[10],
                FirstRow =
                            rawBytes[11],
                CellLength =
                            rawBytes[12],
                FixedSpacing = (rawBytes[13] & 0x80) == 0x80,
                ContentType = ((rawBytes[13] & 0x40) == 0x40) ? TableDisplay.ContentTypes.Number : TableDisplay.ContentTypes.Text,
                ShowBorder = ((rawBytes[13] & 0x20) == 0),
                FontEncoding =
                    (TableDisplay.Encodings) System.Enum.ToObject(typeof(TableDisplay.Encodings),
                    (rawBytes[13] & 0xF)),
                Area = new Area(
                        ByteOperations.ToInt16(
                            rawBytes[14],
                            rawBytes[15]),
                        ByteOperations.ToInt16(
                            rawBytes[16],
                            rawBytes[17]),
                        ByteOperations.ToInt16(
                            rawBytes[18],
                            rawBytes[19]),
                        ByteOperations.ToInt16(
                            rawBytes[20],
                            rawBytes[21])),
                BorderColor =
                    0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[22],
                        rawBytes[23]
                   )),
                FontColor =
                    0xFFFF & (ByteOperations.ToInt16(
                        rawBytes[24],
                        rawBytes[25]
                   )),
                LibId =
                            (sbyte)rawBytes[26],
                FontHorizontalSize =
                            rawBytes[28],
                FontVerticalSize =
                            rawBytes[29],
                ShowColumnHeader =
                            rawBytes[30] == 0,
                ShowRowHeader =
                            rawBytes[31] == 0
            };
        }

        /// <summary>
        /// Needs at least 14 bytes, with PixelSize from bytes 12–13. The area uses bytes 8–11 with
        /// the plus-20 rule, and InitialValue is not set.
        /// </summary>
        private QrCodeDisplay CreateQrCodeDisplay(UpstreamData compiledDisplayVariableBytes) {
            List<byte> rawBytes = compiledDisplayVariableBytes.RawBytes;
            int page = compiledDisplayVariableBytes.Page;
            int order = compiledDisplayVariableBytes.Order;
            return new QrCodeDisplay {
                PicId = page,
                OrderIndex = order,
                ParameterPointer =
                    ByteOperations.ToInt16(
                        rawBytes[2],
                        rawBytes[3]
                   ),
                Name = "",
                Description = "",
                Image = null,
                ValuePointer = ByteOperations.ToInt16(
                        rawBytes[6],
                        rawBytes[7]
                   ),
                Area = new Area(

                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ),
                    ByteOperations.ToInt16(
                        rawBytes[8],
                        rawBytes[9]
                    ) + 20,
                    ByteOperations.ToInt16(
                        rawBytes[10],
                        rawBytes[11]
                    ) + 20
                ),
                PixelSize =
                    ByteOperations.ToInt16(
                        rawBytes[12],
                        rawBytes[13]
                   )
            };
        }
    }
}
