/*
 * Holds a mission type and a target count; IsFinishMission is true once count reaches para, so
 * para 3 and count 3 gives true.
 */
using UnityEngine;

public class Mission {
    public MissionType missionType;
    public int para;

    public void setMission(MissionType _missionType, int _para)
    {
        this.missionType = _missionType;
        this.para = _para;
    }
    public bool IsFinishMission(int count)
    {
        if (count >= para)
            return true;
        else
            return false;
    }
}
