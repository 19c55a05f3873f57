// Stand-in for the audio device's pitch detection, from the dominant frequency of a WAV file.
using NAudio.Dsp;
using NAudio.Wave;

namespace HanumanInstitute.MediaPlayer.Avalonia.Bass;

/// <summary>Finds the tuning of a file's music.</summary>
public static class PitchDetector
{
    // The samples read fill a quarter of the transform; the zero padding sharpens the peak.
    private const int Log2Size = 16, Size = 1 << Log2Size;

    /// <summary>Finds the A4 in Hz that puts a WAV file's dominant frequency on the tempered grid.</summary>
    public static double? GetPitch(string path)
    {
        float[] samples;
        int rate;
        try
        {
            using var reader = new WaveFileReader(path);
            rate = reader.WaveFormat.SampleRate;
            samples = new float[Size / 4 * reader.WaveFormat.Channels];
            samples = samples[..reader.ToSampleProvider().Read(samples, 0, samples.Length)];
            samples = samples.Where((_, i) => i % reader.WaveFormat.Channels == 0).ToArray();
        }
        catch (Exception)
        {
            return null;
        }
        var data = new Complex[Size];
        for (var i = 0; i < samples.Length; i++)
        {
            data[i].X = (float)(samples[i] * FastFourierTransform.HannWindow(i, samples.Length));
        }
        FastFourierTransform.FFT(true, Log2Size, data);
        double Power(int k) => Math.Log((double)data[k].X * data[k].X + (double)data[k].Y * data[k].Y + 1e-30);
        var peak = Enumerable.Range(20 * Size / rate + 1, Size / 2 - 20 * Size / rate - 2).MaxBy(Power);
        // Interpolates the peak between its neighbours; silence gives NaN.
        double a = Power(peak - 1), b = Power(peak), c = Power(peak + 1);
        var frequency = (peak + 0.5 * (a - c) / (a - 2 * b + c)) * rate / Size;
        return double.IsNaN(frequency) ? null : frequency / Math.Pow(2, Math.Round(12 * Math.Log2(frequency / 440)) / 12);
    }
}
