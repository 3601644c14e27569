// Stand-in for SavMusic, the helper AudioMgr uses to put sounds into files for the Android native
// player: SaveWav writes a clip as <name>.wav, SaveOgg writes Ogg bytes as <name>.ogg, both in
// Application.persistentDataPath, and each returns the full path of the file it wrote.
// The engine stand-in's clips carry no sample data (the game's sounds are silent placeholders), so
// SaveWav writes the clip's length of silence: 16-bit mono PCM at 44100 Hz.
using System.IO;
using System.Text;
using UnityEngine;

public static class SavMusic
{
    private const int FREQUENCY = 44100;
    private const short CHANNELS = 1;
    private const short BITS_PER_SAMPLE = 16;

    public static string SaveWav(string name, AudioClip clip)
    {
        int iSamples = (int)System.Math.Round(clip.length * FREQUENCY);
        int iDataBytes = iSamples * CHANNELS * (BITS_PER_SAMPLE / 8);

        string sPath = GetPath(name, ".wav");
        using (BinaryWriter writer = new BinaryWriter(File.Create(sPath)))
        {
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            writer.Write(36 + iDataBytes);
            writer.Write(Encoding.ASCII.GetBytes("WAVE"));
            writer.Write(Encoding.ASCII.GetBytes("fmt "));
            writer.Write(16);
            writer.Write((short)1);                                         // PCM
            writer.Write(CHANNELS);
            writer.Write(FREQUENCY);
            writer.Write(FREQUENCY * CHANNELS * (BITS_PER_SAMPLE / 8));     // byte rate
            writer.Write((short)(CHANNELS * (BITS_PER_SAMPLE / 8)));        // block align
            writer.Write(BITS_PER_SAMPLE);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(iDataBytes);
            writer.Write(new byte[iDataBytes]);
        }
        return sPath;
    }

    public static string SaveOgg(string name, byte[] bytes)
    {
        string sPath = GetPath(name, ".ogg");
        File.WriteAllBytes(sPath, bytes);
        return sPath;
    }

    private static string GetPath(string name, string extension)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        return Path.Combine(Application.persistentDataPath, name + extension);
    }
}
