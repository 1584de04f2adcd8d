/*
 * Contract for sending library and image files packet by packet, with progress, cancellation and
 * acknowledgement checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using AdStandardProtocol;
using SerialProjectDownloadPlugin.FileHandling;

namespace SerialProjectDownloadPlugin.FileSending
{
	public interface IFileSender
	{
		/// <summary>
		/// Raised with each packet that is sent.
		/// </summary>
		event EventHandler<ISerialPacket> ISerialPacketSent;

		/// <summary>
		/// The flag is passed by reference, so the sender reads and changes the caller's variable.
		/// </summary>
		void SendLibraryFile(IIndexedFile indexedFile, ref bool readyToSendFiles, IProgress<object> progress, CancellationToken cancellationToken);
	    void SendImageFile(IIndexedFile indexedFile, ref bool readyToSendFiles, IProgress<object> progress, CancellationToken cancellationToken);
		bool CheckAcknowledgement(IEnumerable<byte> bytes);
	}
}
