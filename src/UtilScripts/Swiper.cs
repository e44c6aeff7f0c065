/*
 * Detects a swipe made with the primary mouse button or a touch inside a band around this object
 * and reports it through delegates passed to Init. On release, if swipeAllowed returns true,
 * CheckSwipe compares the press and release points in world space. It calls onSwipe for movement
 * toward positive x or y and onAntiswipe for movement toward negative x or y. Nothing happens
 * until Init has been called.
 */
using UnityEngine;

using UtilScripts.Common;

namespace UtilScripts
{
    public class Swiper : MonoBehaviour
    {
        public enum SwipeType
        {
            Vertical,
            Horisontal
        }

        public SwipeType swipeType;

        /// <summary>
        /// Band edges in world units around transform.position; a horizontal swipe uses top and
        /// bottom, a vertical one uses left and right.
        /// </summary>
        public float topShift;
        public float botShift;
        public float leftShift;
        public float rightShift;

        private VoidDelegate _onSwipe;
        private VoidDelegate _onAntiswipe;
        private BoolDelegate _swipeAllowed;



        private bool _isInited;
        private bool _isPressed;
        private Vector3 _downPosition;
        private Vector3 _upPosition;

        public void Init(VoidDelegate onSwipe, VoidDelegate onAntiswipe, BoolDelegate swipeAllowed)
        {
            _onSwipe = onSwipe;
            _onAntiswipe = onAntiswipe;
            _swipeAllowed = swipeAllowed;

            _isInited = true;
        }

        void Update()
        {
            if (_isInited)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    _downPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    _isPressed = true;
                }

                if (Input.GetMouseButtonUp(0))
                {
                    _upPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    _isPressed = false;

                    // This delegate is invoked on every release after Init, so it and both
                    // callbacks have to be set.
                    if (_swipeAllowed())
                    {
                        int checkSwipe = CheckSwipe(_downPosition, _upPosition);
                        switch (checkSwipe)
                        {
                            case 1:
                                {
                                    _onSwipe();
                                    break;
                                }
                            case -1:
                                {
                                    _onAntiswipe();
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1, -1 or 0 for no swipe. Both points must lie inside the band, and the movement
        /// along the swipe axis must be at least 50 world units. For a horizontal swipe from x 100
        /// to x 30 the distance is 70 and start is greater, so the result is -1. From 100 to 130
        /// the distance of 30 is below 50, so the result is 0.
        /// </summary>
        private int CheckSwipe(Vector3 startPosition, Vector3 endPosition)
        {
            if (CheckCollide(startPosition) && CheckCollide(endPosition))
            {
                switch (swipeType)
                {
                    case SwipeType.Horisontal:
                        {
                            if (Mathf.Abs(startPosition.x - endPosition.x) < 50f)
                                return 0;

                            return startPosition.x > endPosition.x ? -1 : 1;
                        }

                    case SwipeType.Vertical:
                        {
                            if (Mathf.Abs(startPosition.y - endPosition.y) < 50f)
                                return 0;

                            return startPosition.y > endPosition.y ? -1 : 1;
                        }

                }
            }

            return 0;
        }

        /// <summary>
        /// Проверить, находятся ли данные координаты в зоне разрешенного свайпа.
        /// </summary>
        private bool CheckCollide(Vector3 pos)
        {
            switch (swipeType)
            {
                case SwipeType.Horisontal:
                    {
                        // The band is open at its edges: with transform y 0, topShift 200 and
                        // botShift 100, a horizontal swipe counts only for y strictly between -100
                        // and 200.
                        return pos.y < transform.position.y + topShift && pos.y > transform.position.y - botShift;
                    }
                case SwipeType.Vertical:
                    {
                        return pos.x < transform.position.x + rightShift && pos.x > transform.position.x - leftShift;
                    }
                default:
                    // Any other enum value never counts as inside the band, so CheckSwipe returns
                    // 0.
                    return false;

            }
        }
    }
}
