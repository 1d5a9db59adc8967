// Stand-in for VTerm, the platform's virtual diagnostic terminal: a debug console that a component opens on a
// real-time DSP and that its owner stops when it is done with it. No DSP console exists here: the terminal only
// keeps whether it is still open, which stop() ends.
namespace VTerm
{
    /// <summary>A diagnostic terminal session; open from its creation until <see cref="stop"/>.</summary>
    public class VirtualDiagnosticTerm
    {
        /// <summary>True until the terminal is stopped.</summary>
        public bool IsRunning { get; private set; } = true;

        /// <summary>Closes the terminal session; stopping it twice does nothing more.</summary>
        public void stop()
        {
            IsRunning = false;
        }
    }
}
