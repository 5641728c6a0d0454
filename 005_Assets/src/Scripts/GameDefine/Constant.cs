/*
 * Holds fixed gameplay numbers and a race configuration that Unity can serialize, whose field
 * values Init resets.
 */
using System;

namespace GameDefine
{
    public class GameConstant
    {
        public const int distancePerPixel = 36;
        
        public const int screenFrame = 30;
        
        public const float regenTime = 1f;
    
        public const int floorHeight = 150;
    }
    
    [Serializable]
    public class RaceSetting
    {
        public bool frontActive;
        public bool rearActive;
        public int maxRunner = 3;
        public float rateFastFatigued = .1f;
        public float rateSpurt = .1f;
        public float rateOutrun = .1f;
        public float frontRegenMin = 2f;
        public float frontRegenMax = 3f;
        public bool  surprised = true;
        public float rearRegenMin = 2f;
        public float rearRegenMax = 3f;
        public float knockRegenMin = 2f;
        public float knockRegenMax = 3f;
        
        public void Init()
        {
            this.maxRunner = 3;
            this.frontActive = false;
            this.rearActive = false;
            this.rateFastFatigued = .1f;
            this.rateSpurt = .1f;
            this.rateOutrun = .1f;
            this.frontRegenMin = 2f;
            this.frontRegenMax = 3f;
            // Init sets surprised to false, while a newly created instance starts with true.
            this.surprised = false;
            this.rearRegenMin = 2f;
            this.rearRegenMax = 3f;
            this.knockRegenMin = 2f;
            this.knockRegenMax = 3f;
        }
    }
}
