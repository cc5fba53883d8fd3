/*
 * Defines serializable enums for an update month and a language.
 */
using UnityEngine;
using System;



/// <summary>
/// UNDEFINED is first, so it is the zero default.
/// </summary>
[Serializable]
public enum UpdateMonth{UNDEFINED, ONE, TWO}
[Serializable]
public enum VersionLanguage{English, Portuguese}
