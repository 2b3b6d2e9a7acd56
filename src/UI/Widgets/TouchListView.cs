using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LanteMex.Src.UI.Widgets
{
    /// <summary>
    /// A ListView whose rows are dragged to a new place. The row under the finger when it goes
    /// down is the source; releasing over another row calls the DropListener with both adapter
    /// positions. A release over the same row is left to the base list as a tap.
    /// </summary>
    public class TouchListView : ListView
    {
        private DropListener mDropListener;
        private int mSrcDragPos = -1;
        private int mDragPos = -1;

        public interface DropListener
        {
            void drop(int from, int to);
        }

        public TouchListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TouchListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void setDropListener(DropListener listener)
        {
            mDropListener = listener;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (mDropListener != null)
            {
                int position = PointToPosition((int)ev.GetX(), (int)ev.GetY());
                switch (ev.Action)
                {
                    case MotionEventActions.Down:
                        mSrcDragPos = position;
                        mDragPos = position;
                        break;
                    case MotionEventActions.Move:
                        // A move past the last row keeps the last row passed over.
                        if (mSrcDragPos >= 0 && position >= 0)
                        {
                            mDragPos = position;
                        }
                        break;
                    case MotionEventActions.Up:
                        if (position >= 0)
                        {
                            mDragPos = position;
                        }
                        int from = mSrcDragPos;
                        int to = mDragPos;
                        mSrcDragPos = -1;
                        mDragPos = -1;
                        if (from >= 0 && to >= 0 && from != to)
                        {
                            mDropListener.drop(from, to);
                            return true;
                        }
                        break;
                    case MotionEventActions.Cancel:
                        mSrcDragPos = -1;
                        mDragPos = -1;
                        break;
                }
            }
            return base.OnTouchEvent(ev);
        }
    }
}
