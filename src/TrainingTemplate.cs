// The game's TrainingTemplate table: the three training levels of P006 (Training_0 easy to
// Training_2 hard): the chance in 100 of a single or double tap node, the spawn interval range
// ("min,max" seconds) and the right taps a phase needs and the wrong taps it allows.
using System.Collections.Generic;
using System.Text;

public class TrainingTemplate
{
    public string key;

    public int SingleProbability;

    public int DoubleProbability;

    public string TouchNodeIntervalRange;

    public int PhasesRightTotal;

    public int PhasesWrongTotal;

    protected static Dictionary<string, TrainingTemplate> msData = new Dictionary<string, TrainingTemplate>();
    protected static bool msIsInit = false;

    public static Dictionary<string, TrainingTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            Add("Training_0", 90, 10, "1.6,2.2", 6, 5);
            Add("Training_1", 75, 25, "1.2,1.8", 8, 4);
            Add("Training_2", 60, 40, "0.8,1.3", 10, 3);
        }
        return msData;
    }

    protected static void Add(string key, int single, int dbl, string interval, int right, int wrong)
    {
        TrainingTemplate tem = new TrainingTemplate();
        tem.key = key;
        tem.SingleProbability = single;
        tem.DoubleProbability = dbl;
        tem.TouchNodeIntervalRange = interval;
        tem.PhasesRightTotal = right;
        tem.PhasesWrongTotal = wrong;
        msData.Add(tem.key, tem);
    }

    public static TrainingTemplate Tem(params object[] keys)
    {
        Dic();
        StringBuilder key = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; ++i)
        {
            key.Append(":").Append(keys[i].ToString());
        }
        TrainingTemplate tem;
        return msData.TryGetValue(key.ToString(), out tem) ? tem : null;
    }
}
