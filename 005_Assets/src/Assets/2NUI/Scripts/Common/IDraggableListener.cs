using UnityEngine;

/// <summary>
/// Both callbacks take no scroll data apart from the direction flag.
/// </summary>
public interface IDraggableListener
{
    /// <summary>
    /// 스크롤이 독립적으로 움직일 때 호출된다.
    /// </summary>
    void OnScrollEnd ();
    /// <summary>
    /// 드래그 컨테이너 바운드가 forceStart 값을 만족했을 때
    /// 호출된다. isScrollDown이 true이면 아래로 false이면 왼쪽으로
    /// 이동한다.
    /// </summary>
    /// <param name="isScrollDown"></param>
    void OnEndPosition(bool isScrollDown);
}
