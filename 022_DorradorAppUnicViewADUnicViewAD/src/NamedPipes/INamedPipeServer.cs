/*
 * Contract for a server that starts, stops, raises ClientConnected and pushes messages of type T
 * to clients.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes
{
    public interface INamedPipeServer<T> 
    {
        event EventHandler ClientConnected;

        void Start();

        void Stop();

        void PushMessageToClients(T message);
    }
}
