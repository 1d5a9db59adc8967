using System;

namespace Agilent.WelvoTix.Apps.Fading.Hardware
{
    /// <summary>
    /// Designs the FIR filter that shapes white Gaussian noise into a Rayleigh fading process with a given Doppler
    /// spectrum. Frequencies are normalized to the filter's sample rate (cycles per sample): <c>m_Fd</c> is the
    /// maximum Doppler frequency, <c>m_Fc</c> the cut-off above which the filter passes nothing. A derived class
    /// gives the reference (power) spectrum; the filter is designed by frequency sampling its square root (the
    /// amplitude response), windowed to <c>m_length</c> taps and scaled to unit energy so that the faded signal keeps
    /// the power of the noise. Taps beyond <c>m_length</c> up to <see cref="MAX_FIR_LENGTH"/> are zero.
    /// </summary>
    abstract class DopplerSpectrumFirSynthesizer
    {
        /// <summary>The number of taps of the data generator's Doppler filter.</summary>
        public const int MAX_FIR_LENGTH = 256;

        /// <summary>Points of the frequency grid on which the reference spectrum is sampled.</summary>
        private const int GridLength = 8 * MAX_FIR_LENGTH;

        protected double m_Fc;
        protected double m_Fd;
        protected int m_length;
        protected CommonBaseband.DspLib.Complex[] m_h = new CommonBaseband.DspLib.Complex[MAX_FIR_LENGTH];

        /// <summary>
        /// Designs the filter for a cut-off <paramref name="fc"/> and a Doppler frequency <paramref name="fd"/>
        /// (cycles per sample) with <paramref name="length"/> taps, and returns its <see cref="MAX_FIR_LENGTH"/> taps.
        /// </summary>
        public CommonBaseband.DspLib.Complex[] Design(double fc, double fd, int length)
        {
            if (!(fd > 0.0) || fd > 0.5)
            {
                throw new ArgumentOutOfRangeException("fd", fd, "The Doppler frequency must be in (0, 0.5] cycles per sample.");
            }
            if (fc < fd || fc > 0.5)
            {
                throw new ArgumentOutOfRangeException("fc", fc, "The cut-off must be in [fd, 0.5] cycles per sample.");
            }
            if (length < 1 || length > MAX_FIR_LENGTH)
            {
                throw new ArgumentOutOfRangeException("length", length, "The filter length must be in [1, MAX_FIR_LENGTH].");
            }
            m_Fc = fc;
            m_Fd = fd;
            m_length = length;
            Synthesize();
            return (CommonBaseband.DspLib.Complex[])m_h.Clone();
        }

        /// <summary>
        /// Fills <c>m_h</c>: frequency sampling of the amplitude response sqrt(S(f)) with a linear phase centred on
        /// tap m_length / 2, a Blackman window about that tap, unit energy.
        /// </summary>
        protected virtual void Synthesize()
        {
            var frequencies = new double[GridLength];
            var spectrum = new double[GridLength];
            for (int k = 0; k < GridLength; k++)
            {
                frequencies[k] = (double)k / GridLength;
            }
            GetReferenceSpectrum(frequencies, spectrum, GridLength);

            var amplitude = new double[GridLength];
            var signedFrequencies = new double[GridLength];
            for (int k = 0; k < GridLength; k++)
            {
                double f = frequencies[k] >= 0.5 ? frequencies[k] - 1.0 : frequencies[k];
                signedFrequencies[k] = f;
                amplitude[k] = Math.Abs(f) <= m_Fc ? Math.Sqrt(Math.Max(0.0, spectrum[k])) : 0.0;
            }

            int centre = m_length / 2;
            double energy = 0.0;
            for (int n = 0; n < m_length; n++)
            {
                double re = 0.0;
                double im = 0.0;
                for (int k = 0; k < GridLength; k++)
                {
                    if (amplitude[k] == 0.0)
                    {
                        continue;
                    }
                    double phase = 2.0 * Math.PI * signedFrequencies[k] * (n - centre);
                    re += amplitude[k] * Math.Cos(phase);
                    im += amplitude[k] * Math.Sin(phase);
                }
                double x = 2.0 * Math.PI * (n - centre) / m_length;
                double window = 0.42 + 0.5 * Math.Cos(x) + 0.08 * Math.Cos(2.0 * x);
                re *= window;
                im *= window;
                m_h[n] = new CommonBaseband.DspLib.Complex(re, im);
                energy += re * re + im * im;
            }

            double scale = energy > 0.0 ? 1.0 / Math.Sqrt(energy) : 0.0;
            for (int n = 0; n < m_length; n++)
            {
                m_h[n] = new CommonBaseband.DspLib.Complex(m_h[n].re * scale, m_h[n].im * scale);
            }
            for (int n = m_length; n < MAX_FIR_LENGTH; n++)
            {
                m_h[n] = new CommonBaseband.DspLib.Complex();
            }
        }

        /// <summary>
        /// The reference power spectrum S at the frequencies F (cycles per sample in [0, 1); 0.5 and above stand for
        /// the negative frequencies), normalized to unit sum: by default the classical (Clarke/Jakes) spectrum
        /// 1/sqrt(1 - (f/Fd)^2) inside the Doppler frequency, its peaks limited to 6 dB above its centre.
        /// </summary>
        public virtual void GetReferenceSpectrum(double[] F, double[] S, int n)
        {
            GetClassicalSpectrum(F, S, n, 6.0, false);
        }

        /// <summary>
        /// The classical spectrum with its peaks limited to <paramref name="peakDb"/> above its centre; only the
        /// positive Doppler frequencies when <paramref name="halfBathtub"/>.
        /// </summary>
        protected void GetClassicalSpectrum(double[] F, double[] S, int n, double peakDb, bool halfBathtub)
        {
            double peak = Math.Pow(10.0, peakDb / 10.0);
            for (int i = 0; i < n; i++)
            {
                double f = F[i] >= 0.5 ? F[i] - 1.0 : F[i];
                double x = f / m_Fd;
                if (Math.Abs(x) >= 1.0 || (halfBathtub && x < 0.0))
                {
                    S[i] = Math.Abs(x) == 1.0 && !(halfBathtub && x < 0.0) ? peak : 0.0;
                }
                else
                {
                    S[i] = Math.Min(peak, 1.0 / Math.Sqrt(1.0 - x * x));
                }
            }
            Normalize(S, n);
        }

        /// <summary>Scales S to unit sum.</summary>
        protected static void Normalize(double[] S, int n)
        {
            double sum = 0.0;
            for (int i = 0; i < n; i++)
            {
                sum += S[i];
            }
            if (sum > 0.0)
            {
                for (int i = 0; i < n; i++)
                {
                    S[i] /= sum;
                }
            }
        }
    }
}
