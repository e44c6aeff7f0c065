/*
 * Slider element contracts. The base interface covers size, transform, scale and visibility; the
 * generic one adds Init, TryInit and GetData for data that compares itself through EqualData.
 */
using UnityEngine;

public interface ISliderElement
{
    Vector2 GetSize();

    GameObject GetGameObject();

    Transform GetTransform();

    void ApplyLocalScale( Vector3 localScale );

    void SetActive( bool state );

    void SetOnScreen( bool state );

    bool CanInit();

    void CheckOnScreen();
}

public interface ISliderElementData
{
    bool EqualData(ISliderElementData other);
}

public interface ISliderElement<T> : ISliderElement where T : ISliderElementData
{
    void Init( T data );

    T GetData();

    void TryInit(T data);
}
