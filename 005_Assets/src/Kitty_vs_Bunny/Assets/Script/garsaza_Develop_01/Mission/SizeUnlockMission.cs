/*
 * Passes when a collection held by reference has at least threshold items. Count is read at each
 * Evaluate, so items added later are counted.
 */
using System.Collections;

public class SizeUnlockMission : UnlockMission
{
    private ICollection collection;

    public SizeUnlockMission(ICollection collection, int id, int threshold, string format) : base(id, threshold, format)
    {
        this.collection = collection;
    }

  
    public override bool Evaluate()
    {

        return collection.Count >= threshold;
    }



}
