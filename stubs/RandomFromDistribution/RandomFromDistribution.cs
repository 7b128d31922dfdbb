// Stand-in for the Random From Distributions asset: an index drawn with the given weights, from
// the engine's Random.
using System.Collections.Generic;
using System.Linq;

public static class RandomFromDistribution
{
    public static int RandomChoiceFollowingDistribution(List<float> probabilities)
    {
        float roll = UnityEngine.Random.Range(0f, probabilities.Sum());
        for (int i = 0; i < probabilities.Count; i++)
        {
            roll -= probabilities[i];
            if (roll < 0f)
                return i;
        }
        return probabilities.Count - 1;
    }
}
