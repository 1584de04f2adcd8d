using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Dorrador.Lib.SerialPort.AdLayer
{

    /// <summary>
    /// Buffer for data packets, provides enqueueing and dequeueing mechnisms
    /// for AD data processing.
    /// </summary>
    public class ParsingBuffer
    {
        /// <summary>
        /// Non-generic queue of boxed bytes; TryParse casts them back to byte.
        /// </summary>
        private readonly Queue _buffer;
        /// <summary>
        /// Default capacity applies only when the parameterless constructor is used.
        /// </summary>
        private readonly int _bufferCapacity = 2048;
        
        public ParsingBuffer()
        {
            _buffer = new Queue(_bufferCapacity);
        }

        public ParsingBuffer(int bufferCapacity)
        {
            _bufferCapacity = bufferCapacity;
            _buffer = new Queue(_bufferCapacity);
        }

        /// <summary>
        /// Extracts every complete frame with header 0x5AA5; returns null when no frame is found
        /// and then leaves the buffer as it was.
        /// </summary>
        private List<AdFrame> TryParse()
        {
            var frameList = new List<AdFrame>();
            // Works on a snapshot, so the queue changes only when at least one frame is found.
            var data = _buffer.ToArray().Cast<byte>().ToArray();
            var remainingData = new byte[0];

            // Parse all available frames

            // Do until no frames' left
            do
            {
                // Data Packet Length must be at least 1
                if (data.Length < 1)
                {
                    break;
                }

                const ushort attentionFrameHeader = 0x5AA5;
                // The parser returns the unconsumed bytes through data. Without a whole frame it
                // returns null and keeps an unfinished frame there, so the loop stops and those
                // bytes wait for the next chunk.
                var newFrame = AdFrameParser.Parse(data, attentionFrameHeader, false, out data);

                // Add new frame to list if found
                if (newFrame != null)
                {
                    frameList.Add(newFrame);
                }
                else
                {
                    break;
                }
            }
            while (data.Length != 0);

            // Store remaining data
            remainingData = data;

            // Clear buffer and save available data if any frames were found
            if (frameList.Count > 0)
            {
                // Clear buffer
                _buffer.Clear();

                // Add remaining available bytes in FIFO
                if (remainingData.Length != 0)
                {
                    // Leftover bytes are put back in order so a partial frame can complete with
                    // the next chunk.
                    foreach (var dataByte in remainingData)
                    {
                        _buffer.Enqueue(dataByte);
                    }
                }
                // Each call returns only frames found since the previous successful parse.
                return frameList;
            }

            // Return No Data
            return null;
        }

        /// <summary>
        /// Adds data to the buffer. Operational Task : Occurs After Data Received From Serial Port
        /// Flushies buffer content if the buffer is not emptied and packet is overflowing.
        /// </summary>        
        public void Add(byte[] dataBytes)
        {
            // The check runs before each enqueue, so the queue can hold capacity + 1 bytes, for
            // example 2049 with the default.
            foreach (var dataByte in dataBytes)
            {
                // Delete older content if buffers' full
                if (_buffer.Count > _bufferCapacity)
                {
                    // Drops the oldest byte, which can cut the start of a pending frame.
                    _buffer.Dequeue();
                }
                _buffer.Enqueue(dataByte);
            }
        }

        /// <summary>
        /// Adds the data to the buffer and tries to parse.
        /// </summary>
        public List<AdFrame> AddTryParse(byte[] dataBytes)
        {
            // Dumps each byte in decimal to the console on every call.
            Console.Write("DataBytes: ");
            foreach (var dataByte in dataBytes)
            {
                Console.Write(dataByte + " ");
            }
            Console.WriteLine();

            foreach (var dataByte in dataBytes)
            {
                // Delete older content if buffers' full
                if (_buffer.Count > _bufferCapacity)
                {
                    _buffer.Dequeue();
                }
                _buffer.Enqueue(dataByte);
            }

            // Frames are parsed only here; Add alone never extracts them.
            return TryParse();
        }
        
        public void Clear()
        {
            _buffer.Clear();
        }

    }
}
