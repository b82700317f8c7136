/*
 * Declares the alignment enums used to place windows, plus a draggable GUI window component that
 * shows a fixed paragraph of text. Awake fetches the Cameras and Dispatcher components from the
 * "Main Control" object and places the window from the alignment settings. OnGUI draws the window
 * and decides whether the active camera control receives mouse events. WindowFunc draws the
 * contents, handles the close button and pins the window to nearby screen edges through horzStick
 * and vertStick, which the next OnGUI applies.
 */
using System;
using UnityEngine;

/// <summary>
/// None leaves the left value unchanged when aligning.
/// </summary>
[Serializable]
public enum HorzAlign
{
    Left,
    Center,
    Right,
    None,
}

/// <summary>
/// None leaves the top value unchanged when aligning.
/// </summary>
[Serializable]
public enum VertAlign
{
    Top,
    Center,
    Bottom,
    None,
}

[Serializable]
public class Windows : MonoBehaviour
{
    public int ID = 0;
    public int left = 10;
    public int top = 10;
    public int width = 200;
    public int height = 200;
    public HorzAlign horzAlign = HorzAlign.Left;
    public VertAlign vertAlign = VertAlign.Top;
    public int horzOffset = 10;
    public int vertOffset = 10;
    public bool closeButtonVisible = true;
    public Texture2D closeButtonTexture;
    public bool draggable = true;
    public GUISkin skin;
    public string title = "Ablak";
    public bool visible = true;

    private Cameras cameras;
    private Dispatcher dispatcher;
    private Rect currentRect;
    /// <summary>
    /// Each holds -1 when pinned to the left or top edge, 1 for right or bottom, and 0 when free.
    /// WindowFunc sets them and the next OnGUI applies them.
    /// </summary>
    private int horzStick = 0;
    private int vertStick = 0;

    public void Awake()
    {
        cameras = (Cameras)GameObject.Find("Main Control").GetComponent(typeof(Cameras));
        dispatcher = (Dispatcher)GameObject.Find("Main Control").GetComponent(typeof(Dispatcher));

        AlignWindow();
    }

    /// <summary>
    /// Example: Center on a 1024×768 screen with the default 200×200 size gives left 412 and top
    /// 284, since integer division halves both values. Right gives 1024 - 200 - 10 = 814.
    /// </summary>
    private void AlignWindow()
    {
        if (horzAlign == HorzAlign.Left)
            left = horzOffset;
        else if (horzAlign == HorzAlign.Center)
            left = (int)Mathf.Round(Screen.width / 2 - width / 2);
        else if (horzAlign == HorzAlign.Right)
            left = Screen.width - width - horzOffset;

        if (vertAlign == VertAlign.Top)
            top = vertOffset;
        else if (vertAlign == VertAlign.Center)
            top = (int)Mathf.Round(Screen.height / 2 - height / 2);
        else if (vertAlign == VertAlign.Bottom)
            top = Screen.height - height - vertOffset;

        currentRect = new Rect(left, top, width, height);
    }

    public void SetWindowSize(int newWidth, int newHeight)
    {
        currentRect.width = newWidth;
        currentRect.height = newHeight;
    }

    /// <summary>
    /// Hiding restores mouse events to the active camera control and resets the claim marker to
    /// -99999. The new state goes to the dispatcher with this component's string form.
    /// </summary>
    public void SetWindowVisible(bool windowVisible)
    {
        if (windowVisible)
        {
            visible = true;
        }
        else
        {
            visible = false;

            var currentCam = cameras.GetActiveCameraControl();
            currentCam.receiveMouseEvents = true;

            CameraControl.lastWindowID = -99999;
        }

        dispatcher.DispatchWindowVisible(string.Empty + this, visible);
    }

    public bool IsMouseOnWindow()
    {
        return currentRect.Contains(Event.current.mousePosition);
    }

    public void OnGUI()
    {
        if (skin)
            GUI.skin = skin;

        if (visible)
        {
            var currentCam = cameras.GetActiveCameraControl();

            // Edge pins from the previous frame are applied before drawing, so the window stays
            // against the screen edge.
            if (horzStick == -1)
                currentRect.x = 0;
            else if (horzStick == 1)
                currentRect.x = Screen.width - currentRect.width;

            if (vertStick == -1)
                currentRect.y = 0;
            else if (vertStick == 1)
                currentRect.y = Screen.height - currentRect.height;

            currentRect = GUI.Window(ID, currentRect, WindowFunc, title);

            var addLeft = horzOffset;
            var addTop = vertOffset;

            // Mouse capture uses the window enlarged by the offsets on each side, for example
            // 220×220 for a 200×200 window with offsets of 10.
            var activeRect =
                new Rect(currentRect.x - addLeft, currentRect.y - addTop, currentRect.width + addLeft * 2,
                    currentRect.height + addTop * 2);

            var mousePos = Event.current.mousePosition;
            var mouseOutsideWindow = !activeRect.Contains(mousePos);
            // While another window holds the claim and the camera is already cut off, this window
            // keeps it cut off. Otherwise the pointer position alone decides, and a window under
            // the pointer records its ID.
            if (!currentCam.receiveMouseEvents && CameraControl.lastWindowID != ID &&
                CameraControl.lastWindowID != -99999)
                mouseOutsideWindow = false;

            currentCam.receiveMouseEvents = mouseOutsideWindow;

            if (!mouseOutsideWindow)
                CameraControl.lastWindowID = ID;
        }
    }

    private void WindowFunc(int windowID)
    {
        if (closeButtonVisible)
        {
            if (closeButtonTexture)
            {
                // The close button is placed from the width field, 17 pixels in from the right and
                // 6 down; a missing texture disables it permanently.
                var cb = new Rect(width - 17, 6, closeButtonTexture.width, closeButtonTexture.height);
                GUI.DrawTexture(cb, closeButtonTexture);
                if (Event.current.type == EventType.MouseDown && cb.Contains(Event.current.mousePosition))
                {
                    SetWindowVisible(false);
                    Event.current.Use();
                }
            }
            else
                closeButtonVisible = false;
        }

        var scrollWidth = (width - 20);
        var scrollHeight = (height - 30);
        // The text area is inset 10 pixels at the sides and starts below a 25-pixel title strip.
        GUI.BeginGroup(new Rect(10, 25, scrollWidth, scrollHeight));
        GUI.Label(new Rect(0, 0, scrollWidth, scrollHeight), "Lorem ipsum dolor sit amet consectetuer dolor pede pellentesque elit Lorem. Non tellus habitant lacinia hendrerit condimentum sem Quisque cursus semper facilisis. Netus egestas orci malesuada Cum auctor tortor ultrices nibh Aenean leo. In turpis et felis ipsum Curabitur Vivamus semper Integer nunc ut. Cursus semper dis pretium convallis risus dolor. Lorem ipsum dolor sit amet consectetuer dolor pede pellentesque elit Lorem.");
        GUI.EndGroup();

        if (draggable)
            GUI.DragWindow(new Rect(0, 0, width, 20));

        // Dragging within horzOffset of the left or right edge pins the window there; for example,
        // x = 5 with an offset of 10 becomes 0 and sets horzStick to -1.
        if (currentRect.x < horzOffset)
        {
            currentRect.x = 0;
            horzStick = -1;
        }
        else if (currentRect.x + currentRect.width > Screen.width - horzOffset)
        {
            currentRect.x = Screen.width - currentRect.width;
            horzStick = 1;
        }
        else
            horzStick = 0;

        if (currentRect.y < vertOffset)
        {
            currentRect.y = 0;
            vertStick = -1;
        }
        else if (currentRect.y + currentRect.height > Screen.height - vertOffset)
        {
            currentRect.y = Screen.height - currentRect.height;
            vertStick = 1;
        }
        else
            vertStick = 0;

        // Remaining input events are marked used so they stop at this window.
        if (Event.current.type != EventType.Layout && Event.current.type != EventType.Repaint)
            Event.current.Use();
    }

    public void Main()
    {
    }
}
