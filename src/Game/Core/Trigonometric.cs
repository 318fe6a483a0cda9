using System;

// Sine/cosine lookup tables in tenths of a degree.
public static class Trigonometric
{
    const int STEPS_PER_DEGREE = 10;
    const int TABLE_SIZE = 360 * STEPS_PER_DEGREE;

    static float[] _sinTable;
    static float[] _cosTable;

    public static void genData()
    {
        if (_sinTable != null)
        {
            return;
        }

        _sinTable = new float[TABLE_SIZE];
        _cosTable = new float[TABLE_SIZE];
        for (int i = 0; i < TABLE_SIZE; i++)
        {
            double rad = i * Math.PI / (180.0 * STEPS_PER_DEGREE);
            _sinTable[i] = (float)Math.Sin(rad);
            _cosTable[i] = (float)Math.Cos(rad);
        }
    }

    public static float getSin(float angle)
    {
        genData();
        return _sinTable[tableIndex(angle)];
    }

    public static float getCos(float angle)
    {
        genData();
        return _cosTable[tableIndex(angle)];
    }

    static int tableIndex(float angle)
    {
        int idx = (int)Math.Round(angle * STEPS_PER_DEGREE) % TABLE_SIZE;
        return idx < 0 ? idx + TABLE_SIZE : idx;
    }
}
