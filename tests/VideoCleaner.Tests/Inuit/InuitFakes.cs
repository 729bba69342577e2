using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.Appenders;
using Brirobex.Inuit.Suite.Portable.IO;
using Brirobex.Inuit.Suite.Portable.Triggers;
using Brirobex.Inuit.Suite.Portable.Uploader;
using Windows.Foundation;
using Windows.Networking.Connectivity;
using Windows.Storage.Streams;

namespace VideoCleaner.Tests.Inuit
{
    // Test doubles of the Windows-backed storage, writer, network and upload content pieces.

    internal class FakeFolder : IFolder
    {
        /// <summary>
        /// Tests read this list directly. OpenFile and FakeFile.DeleteAsync lock on it, so adds and
        /// removes from concurrent callers do not interleave.
        /// </summary>
        public readonly List<FakeFile> Files = new List<FakeFile>();
        public string Name => "logs";
        public Task<int> GetFileCountAsync() => Task.FromResult(Files.Count);
        public Task<IList<IFile>> GetAllFilesAsync() => Task.FromResult<IList<IFile>>(Files.Cast<IFile>().ToList());

        /// <summary>
        /// Returns the file that already has this exact name, or creates and registers a new one.
        /// Opening the same name twice therefore yields the same object and the same content.
        /// </summary>
        public IFile OpenFile(string name)
        {
            lock (Files)
            {
                var file = Files.FirstOrDefault(f => f.Name == name);
                if (file == null) Files.Add(file = new FakeFile(this, name));
                return file;
            }
        }
    }

    internal class FakeFile : IFile
    {
        private readonly FakeFolder _folder;
        /// <summary>
        /// Backing bytes for every stream opened on this file. Read and write streams share both
        /// the bytes and the position.
        /// </summary>
        public readonly MemoryStream Content = new MemoryStream();
        public FakeFile(FakeFolder folder, string name) { _folder = folder; Name = name; }
        public string Name { get; }
        /// <summary>
        /// Equality is by name only, so two FakeFile instances with the same name compare equal
        /// through IFile.
        /// </summary>
        public bool Equals(IFile other) => other != null && other.Name == Name;
        /// <summary>
        /// Neither open resets Position on the shared MemoryStream, so a reader starts wherever the
        /// last writer stopped unless it seeks.
        /// </summary>
        public Task<IRandomAccessStream> OpenReadAsync() => Task.FromResult<IRandomAccessStream>(new FakeStream(Content));
        public Task<IRandomAccessStream> OpenWriteAsync() => Task.FromResult<IRandomAccessStream>(new FakeStream(Content));

        public Task DeleteAsync()
        {
            lock (_folder.Files) _folder.Files.Remove(this);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Adapts a MemoryStream to IRandomAccessStream for the members the fakes use. Position, Size
    /// and Seek map onto the inner stream through ulong/long casts, and every WinRT read, write,
    /// flush and clone member throws NotSupportedException.
    /// </summary>
    internal class FakeStream : IRandomAccessStream
    {
        public readonly MemoryStream Inner;
        public FakeStream(MemoryStream inner) { Inner = inner; }
        public bool CanRead => true;
        public bool CanWrite => true;
        public ulong Position => (ulong) Inner.Position;
        /// <summary>
        /// Setting Size truncates or zero-extends the shared content. For example, Size = 0 empties
        /// the file for every stream opened on it.
        /// </summary>
        public ulong Size { get => (ulong) Inner.Length; set => Inner.SetLength((long) value); }
        public void Seek(ulong position) => Inner.Position = (long) position;
        /// <summary>
        /// Dispose does nothing, so the shared MemoryStream stays usable after a caller disposes
        /// its wrapper.
        /// </summary>
        public void Dispose() { }
        public IRandomAccessStream CloneStream() => throw new NotSupportedException();
        public IInputStream GetInputStreamAt(ulong position) => throw new NotSupportedException();
        public IOutputStream GetOutputStreamAt(ulong position) => throw new NotSupportedException();
        public IAsyncOperationWithProgress<IBuffer, uint> ReadAsync(IBuffer buffer, uint count, InputStreamOptions options) => throw new NotSupportedException();
        public IAsyncOperationWithProgress<uint, uint> WriteAsync(IBuffer buffer) => throw new NotSupportedException();
        public IAsyncOperation<bool> FlushAsync() => throw new NotSupportedException();
    }

    // Writes records as DataWriterAdapter does: a big-endian Int32 length, then the bytes.
    internal class FakeWriterFactory : IDataWriterFactory, IDataWriterAdapter
    {
        /// <summary>
        /// Holds the stream from the most recent Create call. Create returns the factory itself as
        /// the adapter, so all adapters share this one field.
        /// </summary>
        private FakeStream _stream;
        /// <summary>
        /// The cast requires a FakeStream, which FakeFile always supplies. Any other stream type
        /// throws InvalidCastException.
        /// </summary>
        public IDataWriterAdapter Create(IRandomAccessStream stream) { _stream = (FakeStream) stream; return this; }
        public IOutputStream DetachStream() => null;
        public void Dispose() { }

        /// <summary>
        /// Frames each record as a four-byte big-endian length followed by the payload, written at
        /// the inner stream's current position. For example, a 3-byte record becomes 00 00 00 03
        /// followed by those three bytes.
        /// </summary>
        public void WriteBytesAndFlush(byte[] data)
        {
            var length = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(length, data.Length);
            _stream.Inner.Write(length, 0, 4);
            _stream.Inner.Write(data, 0, data.Length);
        }
    }

    // Stands in for JsonUploadContentProvider (DataReader): sends the file's bytes as they are.
    internal class RawContentProvider : IUploadContentProvider
    {
        /// <summary>
        /// Copies the whole backing content with ToArray, whatever the stream position is, and
        /// labels it application/json whatever the bytes are.
        /// </summary>
        public Task<UploadContent> Generate(IFile file) =>
            Task.FromResult(new UploadContent(new MemoryStream(((FakeFile) file).Content.ToArray()), "application/json"));
    }

    // Content that cannot be read once, then the file's bytes; and an upload that throws, as a transport error would.
    internal class FailingOnceContentProvider : IUploadContentProvider
    {
        /// <summary>
        /// Set by the first call, so only that call throws; every later call hands off to
        /// RawContentProvider.
        /// </summary>
        private bool _failed;
        public Task<UploadContent> Generate(IFile file)
        {
            if (!_failed) { _failed = true; throw new IOException("read failed"); }
            return new RawContentProvider().Generate(file);
        }
    }

    internal class ThrowingHttpUploader : IHttpUploader
    {
        /// <summary>
        /// The count rises before the throw, so a test can wait until an upload attempt has reached
        /// the HTTP step.
        /// </summary>
        public int Calls;
        public Task<bool> UploadData(Stream data, string contentType) { Calls++; throw new IOException("network failed"); }
    }

    internal class FakeNetworkAdapter : INetworkInformationAdapter
    {
        /// <summary>
        /// Reports no connection profile. The event exists only to satisfy the interface and is
        /// never raised here.
        /// </summary>
        public ConnectionProfile GetInternetConnectionProfile() => null;
        public event NetworkStatusChangedEventHandler NetworkStatusChanged;
    }

    /// <summary>
    /// Lets a test switch internet availability by setting Available, instead of depending on the
    /// network adapter.
    /// </summary>
    internal class TestInternetTrigger : InternetAvailableTrigger
    {
        public bool Available;
        public TestInternetTrigger(bool available) { Available = available; }
        public override bool InternetAvailable => Available;
    }

    internal class UploadServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string Url;

        /// <summary>
        /// Gets a free loopback port by binding a TcpListener to port 0 and then releasing it. The
        /// HttpListener then listens on that port under /api/.
        /// </summary>
        public UploadServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/api/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
        }

        /// <summary>
        /// Waits up to ten seconds for one request. WaitAsync throws TimeoutException if none
        /// arrives, so the test fails instead of hanging.
        /// </summary>
        public async Task<(string PathAndQuery, string ContentType, string Body)> NextAsync(int status)
        {
            var context = await _listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
            string body;
            // The body is read in full as UTF-8 before the response is closed, so the returned
            // text is the complete upload.
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            context.Response.StatusCode = status;
            context.Response.Close();
            // Returns the path with its query, the content type and the body, so tests can check
            // the endpoint, the key parameter and the payload.
            return (context.Request.Url.PathAndQuery, context.Request.ContentType, body);
        }

        public void Dispose() => _listener.Close();
    }
}
