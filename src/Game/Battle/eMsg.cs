/// <summary>
/// Message kinds carried by sGSD; CharacterDeath is the only one.
/// </summary>
public enum eMsg
{
    CharacterDeath
}
