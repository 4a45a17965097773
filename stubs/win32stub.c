/*
 * Stand-in for the Windows DLLs user32 and gdi32, off Windows only (see App.config's dllmap).
 * The regions are real libgdiplus regions, which Mono's Region.FromHrgn takes as they are;
 * a round rectangle comes out as a plain rectangle.
 */
typedef struct { float X, Y, Width, Height; } GpRectF;
extern int GdipCreateRegionRect(const GpRectF *rect, void **region);

void *CreateRectRgn(int left, int top, int right, int bottom)
{
    GpRectF rect = { left, top, right - left, bottom - top };
    void *region = 0;
    GdipCreateRegionRect(&rect, &region);
    return region;
}

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int width_ellipse, int height_ellipse)
{
    return CreateRectRgn(left, top, right, bottom);
}

/* Nothing to set here: reports success. */
int SystemParametersInfo(unsigned action, unsigned param, void *pv_param, unsigned win_ini)
{
    return 1;
}

/* Mono's Region.FromHrgn keeps the handle as its own region and frees it itself: nothing to free. */
int DeleteObject(void *object)
{
    return 1;
}
