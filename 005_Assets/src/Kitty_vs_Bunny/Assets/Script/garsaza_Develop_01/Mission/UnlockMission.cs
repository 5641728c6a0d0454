// UnLockMission的基礎 是抽象類別 是實作IMission的 介面
// 直接提供個別的快要Evaluate( IMission 模板的內容) 自己實做。
public abstract  class UnlockMission : IMission
{

    public readonly string name;
    public readonly int id;
    protected int threshold; // 不讓別人隨意改寫只有子類去使用和改寫。


    public UnlockMission(int id, int threshold, string format) {
        
        this.id = id;
        this.threshold = threshold; 
        // threshold fills {0} in format, so "Reach {0}" with 1000 gives "Reach 1000". The name is
        // fixed here.
        this.name = string.Format(format, threshold); 
    }
     // 利用初始化 進行建構

    public abstract bool Evaluate();

	
}
