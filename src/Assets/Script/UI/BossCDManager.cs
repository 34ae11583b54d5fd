/*
 * Tracks a boss cooldown in milliseconds, advancing only while the monster's OnFire flag is set.
 * The total starts at int.MaxValue, so the percentage is about zero until setCD is called.
 */
using UnityEngine;

public class BossCDManager {
    ObjMonster obj;
    int totalCDTime;
    int passedCDTime;

    public BossCDManager(ObjMonster obj) 
    {
        this.obj = obj;
        totalCDTime = int.MaxValue;
    }
    public void setCD(int time) 
    {
        totalCDTime = time;
        passedCDTime = 0;
    }
    public void Tick() 
    {
        if (!obj.OnFire) return;
        passedCDTime += (int)(Time.deltaTime*1000);
        if (passedCDTime > totalCDTime) 
        {
            passedCDTime = totalCDTime;
        }
    }

    public float getPercent()
    {
        return (passedCDTime*1.0f) / totalCDTime;
        
    }
    public float getPercent(int intime)
    {
        // Gives progress within the last intime ms: with a total of 10000, 8000 passed and intime
        // 5000, the result is 0.6; with 4000 passed it is below zero and returns 0.
        float percent = (passedCDTime - totalCDTime + intime)*1.0f / intime;
        if (percent < 0) percent = 0;
        return percent;
    }
}
