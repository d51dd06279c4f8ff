/*
 * Serializable so Unity can store it, pairing a language with its flag and name.
 */
using UnityEngine;

[System.Serializable]
public struct languageFlag
{
  public SystemLanguage language;
  public Sprite flag;
  public string languageName;
}
