/*
 * Converts text to a double through NumericInputBuffer and returns 0.0 whenever parsing fails or
 * throws, so a failure cannot be told apart from a real zero.
 */
using System;
using UnityEngine;

public static class StringParsing {
    public static double ParseNumber(string inputString) {
        double result = 0.0;
        try {
            NumericInputBuffer buffer = new NumericInputBuffer();
            buffer.SetTextFromString(inputString);
            if (buffer.TryGetNumber(out result)) {
                return result;
            } else {
                return 0.0;
            }
        } catch (Exception er) {
            return 0.0;
        }
    }

    /// <summary>
    /// Extension method, so it can be called as "3/4".ToNumber(), which gives 0.75.
    /// </summary>
    public static double ToNumber(this string value) {
        double result = 0.0;
        try {
            NumericInputBuffer buffer = new NumericInputBuffer();
            buffer.LoadText(value);
            if (buffer.TryGetValue(out result)) {
                return result;
            } else {
                return 0;
            }
        } catch (Exception er) {
            return 0.0;
        }
    }

}
