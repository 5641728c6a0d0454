using UnityEngine;

public class PetCountMission : Mission
{
    /// <summary>
    /// 캐릭터 등급
    /// </summary>
    private CHAR_GRADE grade;

    /// <summary>
    /// 펫 갯수 세기 클래스
    /// </summary>
    /// <param name="info">info is the info.</param>
    /// <param name="grade">Grade.</param>
    public PetCountMission(MissionInfo info, CHAR_GRADE grade) 
        : base(info) 
    {
        this.grade = grade;
    }

    /// <summary>
    /// GetCountImpl
    /// </summary>
    /// <returns>The count impl.</returns>
    protected override int GetCountImpl()
    {
        // Recomputed from owned pets on every call, so SetCount and OnComplete have nothing to
        // store.
        int count = 0;
        foreach ( UserPetData pet in UserAccount.GetAllUserPetData() )
        {
            // Exact match, so pets of a higher grade are not counted.
            if ( pet.grade == grade )
                count++;
        }
        return count;
    }

    public override void SetCount(int val) { }

    protected override void OnComplete() { }
}
