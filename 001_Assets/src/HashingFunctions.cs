/// <summary>
/// Computes 32-bit FNV-1a hashes of strings by XORing each UTF-16 char into the hash, then
/// multiplying by the FNV prime. Both methods run identical steps.
/// </summary>
internal sealed class Fnv1aHasher
{
    internal static uint ComputeFnv1aHash(string text) {
        unchecked {
            uint hash = 0;
            // Null yields 0, while an empty string yields the offset basis 2166136261.
            if (text != null)
            {
                hash = 2166136261;
                for (int i = 0; i < text.Length; ++i)
                {
                    // The unchecked block lets the multiplication wrap modulo 2^32.
                    hash = (text[i] ^ hash) * 16777619;
                }
            }
            return hash;
        }
    }

    internal static uint ComputeFnv1aHashSecond(string text) {
        unchecked {
            uint hash = 0;
            if (text != null)
            {
                hash = 2166136261;
                for (int i = 0; i < text.Length; ++i)
                {
                    hash = (text[i] ^ hash) * 16777619;
                }
            }
            return hash;
        }
    }
}
