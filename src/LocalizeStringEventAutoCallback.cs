/*
 * A LocalizeStringEvent subclass whose only addition is requiring a TMP_Text on its object.
 */
using DG.Tweening;

using UnityEngine.Localization;
using UnityEngine.Localization.Components;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TMP_Text))]
public class LocalizeStringEventAutoCallback : LocalizeStringEvent
{
}
