/*
 * Type tags for a binary JSON encoding, numbered 1 to 7 for arrays, classes and value kinds; no
 * tag is 0.
 */
using System;
using UnityEngine;
using Quarito.Serialization;

namespace com.adjust.sdk
{
    public enum JSONBinaryTag
    {
        Array         = 1,
        Class         = 2,
        Value         = 3,
        IntValue      = 4,
        DoubleValue   = 5,
        BoolValue     = 6,
        FloatValue    = 7,
    }
}
