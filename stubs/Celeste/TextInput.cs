// Stand-in for the mod loader's text input: the host hands in each character typed.
using System;

namespace Celeste.Mod;

public static class TextInput
{
    public static event Action<char> OnInput;

    public static void Type(char c) => OnInput?.Invoke(c);
}
