/*
 * Fills a 3600-entry sine table once, on genData or on the first getSin. getSin answers by
 * rounding the angle in degrees to the nearest tenth and wrapping the index into the table.
 */
using System;

// A sine lookup table in tenths of a degree.
public static class Trigonometric
{
    const int STEPS_PER_DEGREE = 10;
    const int TABLE_SIZE = 360 * STEPS_PER_DEGREE;

    static float[] _sinTable;

    public static void genData()
    {
        if (_sinTable != null)
        {
            return;
        }

        _sinTable = new float[TABLE_SIZE];
        for (int i = 0; i < TABLE_SIZE; i++)
        {
            _sinTable[i] = (float)Math.Sin(i * Math.PI / (180.0 * STEPS_PER_DEGREE));
        }
    }

    public static float getSin(float angle)
    {
        genData();
        return _sinTable[tableIndex(angle)];
    }

    static int tableIndex(float angle)
    {
        // For example, 725° gives 7250 % 3600 = 50, which is sin 5°, and -90° gives -900 + 3600 =
        // 2700, which is sin 270° = -1.
        int idx = (int)Math.Round(angle * STEPS_PER_DEGREE) % TABLE_SIZE;
        return idx < 0 ? idx + TABLE_SIZE : idx;
    }
}
