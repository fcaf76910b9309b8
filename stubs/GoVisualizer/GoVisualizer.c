/* Stand-in for the native renderer GoVisualizer.dll that GoHMI/Import_GoVis.cs binds to.
 * It draws nothing. It keeps the 3D and 2D windows and their elements as the caller creates, changes
 * and deletes them, hands out window and element IDs, counts and the values last set from that state,
 * and answers with the codes of Defines_GoVis.GoVis_RetValue (ret_OK = 1; an unknown window ID gives
 * ret_WindowIDNotFound, an unknown element ID or index ret_IndexOutOfRange, a call for another kind of
 * element ret_InvalidElementType). Element types are those of Defines_GoVis.GoVis_ElementType.
 * With the environment variable GOVIS_STUB_TRACE set, every call writes one line to stderr: the entry
 * point, its scalar arguments and the point count of its array arguments.
 * Built by GoVisualizer.csproj with gcc into build/libGoVisualizer.so, the name Mono probes for
 * DllImport("GoVisualizer.dll"). */
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned char u8;
typedef short i16;

enum { RET_OK = 1, RET_POINTER = -1, RET_WINDOW = -4, RET_INDEX = -5, RET_TYPE = -12 };
enum { T_USURF = 0, T_NSURF = 1, T_UPROF = 2, T_NPROF = 3, T_POINT = 10, T_LINE, T_CIRCLE, T_PLANE,
       T_ELLIPSE, T_CYLINDER, T_CUBE, T_RECT, T_POLYGON, T_POLYHEDRON, T_COUNT };
#define NOVALUE (-32768)   /* Int16 sample without data (short.MinValue) */

/* the look of an element; SetDefault/GetDefault hand these over in this order */
typedef struct {
    double transp; u8 rgb[3]; double size, light[4];
    int palette; u8 zauto; double zexclude, zmin, zmax, len[2], draw[6];
} Look;

typedef struct {
    int id, type; u8 show, showIntensity, stdRep, closed, ignoreDrawLimits, valid;
    Look k;
    double v[10];             /* the shape's values as last set (see each adder) */
    double *pts; int n;       /* n points of x, y, z, valid: profiles, polygons, polyhedrons */
    int sx, sy; double scale[6];
    void *raw; size_t rawlen; /* image samples, handed back by Image_GetValue */
    char name[64];
} Elem;

typedef struct {
    int id; u8 is2d; int origin[2], size[2]; u8 bg[3]; int layout, active, drawMode;
    u8 interaction, mouse[3], orientation, pick, axes, parallel;
    double draw[6], cam[3], view[6], zoom;
    int cube, cubeElem, cubeShow, gridLoc, flyMode; double cubeBox[6]; u8 cubeColor[3][6][3], cubeVis[3][7];
    int bar; u8 barShown;
    void *onAdded, *onDragged;
    Look def[T_COUNT + 1];    /* per element type, index type + 1 */
    Elem *el; int nel, nextElem;
} Win;

static Win *wins; static int nwins, nextWin = 1;

static void tr(const char *fn, const char *fmt, ...)
{
    va_list ap;
    if (!getenv("GOVIS_STUB_TRACE")) return;
    va_start(ap, fmt);
    fputs(fn, stderr); vfprintf(stderr, fmt, ap); fputc('\n', stderr);
    va_end(ap);
}
#define TR(...) tr(__func__, __VA_ARGS__)

static Win *win(int id, int is2d)
{
    for (int i = 0; i < nwins; i++) if (wins[i].id == id && wins[i].is2d == is2d) return &wins[i];
    return NULL;
}
static Elem *elem(Win *w, int id)
{
    for (int i = 0; i < w->nel; i++) if (w->el[i].id == id) return &w->el[i];
    return NULL;
}
#define WIN(is2d) Win *w = win(WindowID, is2d); if (!w) return RET_WINDOW
#define ELEM(is2d) WIN(is2d); Elem *e = elem(w, ElemID); if (!e) return RET_INDEX
#define ELEMT(is2d, t) ELEM(is2d); if (e->type != (t)) return RET_TYPE

static int createWin(int is2d, int ox, int oy, int sx, int sy, int *id)
{
    Win *w;
    if (!id) return RET_POINTER;
    wins = realloc(wins, (nwins + 1) * sizeof(Win));
    w = &wins[nwins++];
    memset(w, 0, sizeof(Win));
    w->id = *id = nextWin++; w->is2d = is2d; w->nextElem = 1;
    w->origin[0] = ox; w->origin[1] = oy; w->size[0] = sx; w->size[1] = sy;
    w->active = w->cubeElem = w->bar = -1; w->zoom = 1; w->interaction = w->mouse[0] = w->mouse[1] = w->mouse[2] = 1;
    w->view[2] = -1; w->view[4] = 1; w->cam[2] = 1;
    for (int t = 0; t <= T_COUNT; t++) {
        Look *k = &w->def[t];
        k->rgb[0] = k->rgb[1] = k->rgb[2] = 255; k->size = 1; k->light[0] = 0.1; k->light[1] = 0.9; k->zauto = 1;
    }
    return RET_OK;
}
static void freeElem(Elem *e) { free(e->pts); free(e->raw); }
static int deleteWin(int id, int is2d)
{
    Win *w = win(id, is2d);
    if (!w) return RET_WINDOW;
    for (int i = 0; i < w->nel; i++) freeElem(&w->el[i]);
    free(w->el);
    *w = wins[--nwins];
    return RET_OK;
}
static int countWin(int is2d, int *count)
{
    int n = 0;
    for (int i = 0; i < nwins; i++) n += wins[i].is2d == is2d;
    *count = n;
    return RET_OK;
}
static int winAt(int is2d, int index, int *id)
{
    for (int i = 0; i < nwins; i++)
        if (wins[i].is2d == is2d && index-- == 0) { *id = wins[i].id; return RET_OK; }
    *id = -1;
    return RET_INDEX;
}
static Elem *add(Win *w, int type, int *id)
{
    Elem *e;
    w->el = realloc(w->el, (w->nel + 1) * sizeof(Elem));
    e = &w->el[w->nel++];
    memset(e, 0, sizeof(Elem));
    e->id = *id = w->nextElem++; e->type = type; e->show = 1; e->stdRep = 1; e->valid = 1;
    e->k = w->def[type + 1];
    return e;
}
static int elemAt(Win *w, int index, int *id)
{
    if (index < 0 || index >= w->nel) { *id = -1; return RET_INDEX; }
    *id = w->el[index].id;
    return RET_OK;
}
static int removeElem(Win *w, Elem *e)
{
    if (w->active == e->id) w->active = -1;
    if (w->bar == e->id) { w->bar = -1; w->barShown = 0; }
    freeElem(e);
    memmove(e, e + 1, (w->nel - (e - w->el) - 1) * sizeof(Elem));
    w->nel--;
    return RET_OK;
}
static int removeAll(Win *w)
{
    for (int i = 0; i < w->nel; i++) freeElem(&w->el[i]);
    w->nel = 0; w->active = w->bar = -1; w->barShown = 0;
    return RET_OK;
}
/* the shape values: put(e, n, v0, v1, ...), get(e, n, &v0, &v1, ...) */
static int put(Elem *e, int n, ...)
{
    va_list ap; va_start(ap, n);
    for (int i = 0; i < n; i++) e->v[i] = va_arg(ap, double);
    va_end(ap);
    return RET_OK;
}
static int get(Elem *e, int n, ...)
{
    va_list ap; va_start(ap, n);
    for (int i = 0; i < n; i++) *va_arg(ap, double *) = e->v[i];
    va_end(ap);
    return RET_OK;
}
static int getd(int n, const double *src, ...)
{
    va_list ap; va_start(ap, src);
    for (int i = 0; i < n; i++) *va_arg(ap, double *) = src[i];
    va_end(ap);
    return RET_OK;
}
/* point lists; a NULL coordinate array gives 0, a NULL valid array marks every point valid */
static double *point(Elem *e, int i) { return e->pts + 4 * i; }
static void resize(Elem *e, int n) { e->pts = realloc(e->pts, (n > 0 ? n : 1) * 4 * sizeof(double)); e->n = n; }
static int setPts(Elem *e, int from, int n, const double *x, const double *y, const double *z, const u8 *valid)
{
    if (n < 0) return RET_INDEX;
    resize(e, from + n);
    for (int i = 0; i < n; i++) {
        double *p = point(e, from + i);
        p[0] = x ? x[i] : 0; p[1] = y ? y[i] : 0; p[2] = z ? z[i] : 0; p[3] = valid ? valid[i] != 0 : 1;
    }
    return RET_OK;
}
/* Int16 samples with scale and offset; a uniform axis (x == NULL) steps by its scale */
static int setPts16(Elem *e, int from, int n, const i16 *x, const i16 *y, double sx, double sy, double ox, double oy, double third)
{
    if (n < 0) return RET_INDEX;
    resize(e, from + n);
    for (int i = 0; i < n; i++) {
        double *p = point(e, from + i);
        int ok = y[i] != NOVALUE && (!x || x[i] != NOVALUE);
        p[0] = ox + sx * (x ? x[i] : i); p[1] = oy + sy * y[i]; p[2] = third; p[3] = ok;
    }
    return RET_OK;
}
/* 3D profiles lie in the XZ plane at Y = YPos: the second value goes to z */
static void swapYZ(Elem *e) { for (int i = 0; i < e->n; i++) { double *p = point(e, i), t = p[1]; p[1] = p[2]; p[2] = t; } }
static int getPts(Elem *e, double *x, double *y, double *z, u8 *valid)
{
    for (int i = 0; i < e->n; i++) {
        double *p = point(e, i);
        if (x) x[i] = p[0];
        if (y) y[i] = p[1];
        if (z) z[i] = p[2];
        if (valid) valid[i] = (u8)p[3];
    }
    return RET_OK;
}
static int insertPt(Elem *e, int index, double x, double y, double z)
{
    if (index < 0 || index > e->n) return RET_INDEX;
    resize(e, e->n + 1);
    memmove(point(e, index + 1), point(e, index), (e->n - 1 - index) * 4 * sizeof(double));
    point(e, index)[0] = x; point(e, index)[1] = y; point(e, index)[2] = z; point(e, index)[3] = 1;
    return RET_OK;
}
static int changePt(Elem *e, int index, double x, double y, double z)
{
    if (index < 0 || index >= e->n) return RET_INDEX;
    point(e, index)[0] = x; point(e, index)[1] = y; point(e, index)[2] = z;
    return RET_OK;
}
static int removePt(Elem *e, int index)
{
    if (index < 0 || index >= e->n) return RET_INDEX;
    memmove(point(e, index), point(e, index + 1), (e->n - 1 - index) * 4 * sizeof(double));
    e->n--;
    return RET_OK;
}
static int anyValid16(const i16 *d, int n)
{
    for (int i = 0; i < n; i++) if (d[i] != NOVALUE) return 1;
    return 0;
}
static int setSurface(Elem *e, const i16 *z, const u8 *intensity, int sx, int sy, const double *scale)
{
    e->sx = sx; e->sy = sy; memcpy(e->scale, scale, 6 * sizeof(double));
    e->valid = z && sx > 0 && sy > 0 && anyValid16(z, sx * sy);
    e->showIntensity = intensity != NULL;
    return RET_OK;
}
static int setImage(Elem *e, const void *data, size_t bytes, int sx, int sy, const double *scale, int palette)
{
    e->raw = realloc(e->raw, bytes ? bytes : 1); memcpy(e->raw, data, bytes); e->rawlen = bytes;
    e->sx = sx; e->sy = sy; memcpy(e->scale, scale, 6 * sizeof(double)); e->k.palette = palette;
    return RET_OK;
}
static void setName(Elem *e, const signed char *name) { if (name) snprintf(e->name, sizeof e->name, "%s", (const char *)name); }
static int hasValid(Elem *e)
{
    if (e->type == T_USURF || e->type == T_NSURF) return e->valid;
    if (e->pts) { for (int i = 0; i < e->n; i++) if (point(e, i)[3] != 0) return 1; return 0; }
    for (int i = 0; i < 10; i++) if (!isfinite(e->v[i])) return 0;
    return 1;
}
static void unit(double *x, double *y, double *z)
{
    double l = sqrt(*x * *x + *y * *y + *z * *z);
    if (l > 0) { *x /= l; *y /= l; *z /= l; }
}

/* ---- windows ---- */
int GoVis_Window_Create(void *Parent, u8 Frameless, int OriginX, int OriginY, int SizeX, int SizeY, int *WindowsID)
{ TR(" Parent=%p Frameless=%d OriginX=%d OriginY=%d SizeX=%d SizeY=%d", Parent, Frameless, OriginX, OriginY, SizeX, SizeY); return createWin(0, OriginX, OriginY, SizeX, SizeY, WindowsID); }
int GoVis_Window2D_Create(void *Parent, u8 Frameless, int OriginX, int OriginY, int SizeX, int SizeY, int *WindowsID)
{ TR(" Parent=%p Frameless=%d OriginX=%d OriginY=%d SizeX=%d SizeY=%d", Parent, Frameless, OriginX, OriginY, SizeX, SizeY); return createWin(1, OriginX, OriginY, SizeX, SizeY, WindowsID); }
int GoVis_Window_Delete(int WindowID) { TR(" WindowID=%d", WindowID); return deleteWin(WindowID, 0); }
int GoVis_Window2D_Delete(int WindowID) { TR(" WindowID=%d", WindowID); return deleteWin(WindowID, 1); }
/* every window, 3D and 2D */
int GoVis_Window_DeleteAll(void) { TR(""); while (nwins) deleteWin(wins[0].id, wins[0].is2d); return RET_OK; }
int GoVis_Window_GetCount(int *Count) { TR(""); return countWin(0, Count); }
int GoVis_Window2D_GetCount(int *Count) { TR(""); return countWin(1, Count); }
int GoVis_Window_GetIDFromIndex(int Index, int *WindowID) { TR(" Index=%d", Index); return winAt(0, Index, WindowID); }
int GoVis_Window2D_GetIDFromIndex(int Index, int *WindowID) { TR(" Index=%d", Index); return winAt(1, Index, WindowID); }
static int updateSize(int WindowID, int is2d, int OriginX, int OriginY, int SizeX, int SizeY)
{ WIN(is2d); w->origin[0] = OriginX; w->origin[1] = OriginY; w->size[0] = SizeX; w->size[1] = SizeY; return RET_OK; }
int GoVis_Window_UpdateSize(int WindowID, int OriginX, int OriginY, int SizeX, int SizeY)
{ TR(" WindowID=%d OriginX=%d OriginY=%d SizeX=%d SizeY=%d", WindowID, OriginX, OriginY, SizeX, SizeY); return updateSize(WindowID, 0, OriginX, OriginY, SizeX, SizeY); }
int GoVis_Window2D_UpdateSize(int WindowID, int OriginX, int OriginY, int SizeX, int SizeY)
{ TR(" WindowID=%d OriginX=%d OriginY=%d SizeX=%d SizeY=%d", WindowID, OriginX, OriginY, SizeX, SizeY); return updateSize(WindowID, 1, OriginX, OriginY, SizeX, SizeY); }
static int background(int WindowID, int is2d, u8 r, u8 g, u8 b) { WIN(is2d); w->bg[0] = r; w->bg[1] = g; w->bg[2] = b; return RET_OK; }
int GoVis_Window_SetBackgroundColor(int WindowID, u8 Red, u8 Green, u8 Blue)
{ TR(" WindowID=%d Red=%d Green=%d Blue=%d", WindowID, Red, Green, Blue); return background(WindowID, 0, Red, Green, Blue); }
int GoVis_Window2D_SetBackgroundColor(int WindowID, u8 Red, u8 Green, u8 Blue)
{ TR(" WindowID=%d Red=%d Green=%d Blue=%d", WindowID, Red, Green, Blue); return background(WindowID, 1, Red, Green, Blue); }
int GoVis_Window2D_SetChartLayout(int WindowID, int Layout) { TR(" WindowID=%d Layout=%d", WindowID, Layout); WIN(1); w->layout = Layout; return RET_OK; }
/* fits the draw space to the valid points of the window's profiles, polygons and points; with XYRatio_1_to_1 both axes get the larger span */
int GoVis_Window2D_ChartAutoScale(int WindowID, u8 XYRatio_1_to_1)
{
    double lo[2] = { INFINITY, INFINITY }, hi[2] = { -INFINITY, -INFINITY };
    TR(" WindowID=%d XYRatio_1_to_1=%d", WindowID, XYRatio_1_to_1);
    WIN(1);
    for (int i = 0; i < w->nel; i++) {
        Elem *e = &w->el[i];
        if (!e->pts && e->type != T_POINT) continue;
        for (int j = 0; j < (e->pts ? e->n : 1); j++) {
            double *p = e->pts ? point(e, j) : e->v;
            if (e->pts && p[3] == 0) continue;
            for (int a = 0; a < 2; a++) { if (p[a] < lo[a]) lo[a] = p[a]; if (p[a] > hi[a]) hi[a] = p[a]; }
        }
    }
    if (lo[0] > hi[0]) return RET_OK;
    if (XYRatio_1_to_1) {
        double span = fmax(hi[0] - lo[0], hi[1] - lo[1]);
        for (int a = 0; a < 2; a++) { double c = (lo[a] + hi[a]) / 2; lo[a] = c - span / 2; hi[a] = c + span / 2; }
    }
    w->draw[0] = lo[0]; w->draw[1] = hi[0]; w->draw[2] = lo[1]; w->draw[3] = hi[1];
    return RET_OK;
}
static int setActive(int WindowID, int is2d, int ElemID) { WIN(is2d); if (ElemID != -1 && !elem(w, ElemID)) return RET_INDEX; w->active = ElemID; return RET_OK; }
static int getActive(int WindowID, int is2d, int *ElemID) { WIN(is2d); *ElemID = w->active; return RET_OK; }
int GoVis_Window_SetActiveElement(int WindowID, int ElemID) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return setActive(WindowID, 0, ElemID); }
int GoVis_Window2D_SetActiveElement(int WindowID, int ElemID) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return setActive(WindowID, 1, ElemID); }
int GoVis_Window_GetActiveElement(int WindowID, int *ElemID) { TR(" WindowID=%d", WindowID); return getActive(WindowID, 0, ElemID); }
int GoVis_Window2D_GetActiveElement(int WindowID, int *ElemID) { TR(" WindowID=%d", WindowID); return getActive(WindowID, 1, ElemID); }
int GoVis_Window_EnableInteraction(int WindowID, u8 Enabled) { TR(" WindowID=%d Enabled=%d", WindowID, Enabled); WIN(0); w->interaction = Enabled; return RET_OK; }
int GoVis_Window_EnableMouseInteraction(int WindowID, u8 EnableRot, u8 EnableMove, u8 EnableZoom)
{ TR(" WindowID=%d EnableRot=%d EnableMove=%d EnableZoom=%d", WindowID, EnableRot, EnableMove, EnableZoom); WIN(0); w->mouse[0] = EnableRot; w->mouse[1] = EnableMove; w->mouse[2] = EnableZoom; return RET_OK; }
int GoVis_Window_Orientation_Show(int WindowID, u8 Show) { TR(" WindowID=%d Show=%d", WindowID, Show); WIN(0); w->orientation = Show; return RET_OK; }
int GoVis_Window_PickCoordinates_Show(int WindowID, u8 Show) { TR(" WindowID=%d Show=%d", WindowID, Show); WIN(0); w->pick = Show; return RET_OK; }
int GoVis_Window_CoordinateAxes_Show(int WindowID, u8 Show) { TR(" WindowID=%d Show=%d", WindowID, Show); WIN(0); w->axes = Show; return RET_OK; }
int GoVis_Window_Camera_EnableParallelProjection(int WindowID, u8 Enable) { TR(" WindowID=%d Enable=%d", WindowID, Enable); WIN(0); w->parallel = Enable; return RET_OK; }
/* puts the camera on the view axis through the centre of the draw space, one diagonal away, zoom 1 */
int GoVis_Window_Camera_AutoSize(int WindowID)
{
    TR(" WindowID=%d", WindowID);
    WIN(0);
    double d = sqrt(pow(w->draw[1] - w->draw[0], 2) + pow(w->draw[3] - w->draw[2], 2) + pow(w->draw[5] - w->draw[4], 2));
    for (int a = 0; a < 3; a++) w->cam[a] = (w->draw[2 * a] + w->draw[2 * a + 1]) / 2 - w->view[a] * (d > 0 ? d : 1);
    w->zoom = 1;
    return RET_OK;
}
int GoVis_Window_Camera_SetPosition(int WindowID, double X, double Y, double Z)
{ TR(" WindowID=%d X=%g Y=%g Z=%g", WindowID, X, Y, Z); WIN(0); w->cam[0] = X; w->cam[1] = Y; w->cam[2] = Z; return RET_OK; }
int GoVis_Window_Camera_GetPosition(int WindowID, double *X, double *Y, double *Z) { TR(" WindowID=%d", WindowID); WIN(0); return getd(3, w->cam, X, Y, Z); }
int GoVis_Window_Camera_SetViewDirection(int WindowID, double ViewX, double ViewY, double ViewZ, double ViewUpX, double ViewUpY, double ViewUpZ)
{
    TR(" WindowID=%d ViewX=%g ViewY=%g ViewZ=%g ViewUpX=%g ViewUpY=%g ViewUpZ=%g", WindowID, ViewX, ViewY, ViewZ, ViewUpX, ViewUpY, ViewUpZ);
    WIN(0);
    double v[6] = { ViewX, ViewY, ViewZ, ViewUpX, ViewUpY, ViewUpZ };
    memcpy(w->view, v, sizeof v);
    return RET_OK;
}
int GoVis_Window_Camera_GetViewDirection(int WindowID, double *ViewX, double *ViewY, double *ViewZ, double *ViewUpX, double *ViewUpY, double *ViewUpZ)
{ TR(" WindowID=%d", WindowID); WIN(0); return getd(6, w->view, ViewX, ViewY, ViewZ, ViewUpX, ViewUpY, ViewUpZ); }
int GoVis_Window_Camera_SetZoom(int WindowID, double Factor) { TR(" WindowID=%d Factor=%g", WindowID, Factor); WIN(0); w->zoom *= Factor; return RET_OK; }
/* GoVis_PreDefined_Views: looking onto the XY, XZ, YZ plane from the positive side, then from the negative side */
int GoVis_Window_Camera_SetPredefinedView(int WindowID, int PredefinedView)
{
    static const double views[6][6] = { { 0, 0, -1, 0, 1, 0 }, { 0, -1, 0, 0, 0, 1 }, { -1, 0, 0, 0, 0, 1 },
                                        { 0, 0, 1, 0, 1, 0 }, { 0, 1, 0, 0, 0, 1 }, { 1, 0, 0, 0, 0, 1 } };
    TR(" WindowID=%d PredefinedView=%d", WindowID, PredefinedView);
    WIN(0);
    if (PredefinedView < 0 || PredefinedView > 5) return RET_INDEX;
    memcpy(w->view, views[PredefinedView], sizeof views[0]);
    return RET_OK;
}
int GoVis_Window_Cube_Add_Resize(int WindowID, int ElemID, double XMin, double XMax, double YMin, double YMax, double ZMin, double ZMax)
{
    TR(" WindowID=%d ElemID=%d XMin=%g XMax=%g YMin=%g YMax=%g ZMin=%g ZMax=%g", WindowID, ElemID, XMin, XMax, YMin, YMax, ZMin, ZMax);
    WIN(0);
    double box[6] = { XMin, XMax, YMin, YMax, ZMin, ZMax };
    memcpy(w->cubeBox, box, sizeof box);
    if (!w->cube) w->cubeShow = 1;
    w->cube = 1; w->cubeElem = ElemID;
    return RET_OK;
}
int GoVis_Window_Cube_Remove(int WindowID) { TR(" WindowID=%d", WindowID); WIN(0); w->cube = w->cubeShow = 0; w->cubeElem = -1; return RET_OK; }
int GoVis_Window_Cube_ShowHide(int WindowID, u8 Show) { TR(" WindowID=%d Show=%d", WindowID, Show); WIN(0); w->cubeShow = Show; return RET_OK; }
int GoVis_Window_Cube_GridLineLocation(int WindowID, int Location) { TR(" WindowID=%d Location=%d", WindowID, Location); WIN(0); w->gridLoc = Location; return RET_OK; }
int GoVis_Window_Cube_AxisColoring(int WindowID, int Axis, int What, u8 Red, u8 Green, u8 Blue)
{
    TR(" WindowID=%d Axis=%d What=%d Red=%d Green=%d Blue=%d", WindowID, Axis, What, Red, Green, Blue);
    WIN(0);
    if (Axis < 0 || Axis > 2 || What < 0 || What > 5) return RET_INDEX;
    w->cubeColor[Axis][What][0] = Red; w->cubeColor[Axis][What][1] = Green; w->cubeColor[Axis][What][2] = Blue;
    return RET_OK;
}
int GoVis_Window_Cube_Visibility(int WindowID, int Axis, int What, u8 Visible)
{
    TR(" WindowID=%d Axis=%d What=%d Visible=%d", WindowID, Axis, What, Visible);
    WIN(0);
    if (Axis < 0 || Axis > 2 || What < 0 || What > 6) return RET_INDEX;
    w->cubeVis[Axis][What] = Visible;
    return RET_OK;
}
int GoVis_Window_Cube_FlyMode(int WindowID, int What) { TR(" WindowID=%d What=%d", WindowID, What); WIN(0); w->flyMode = What; return RET_OK; }
int GoVis_Window_ScalarBar_Add(int WindowID, int ElemID) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); w->bar = e->id; w->barShown = 1; return RET_OK; }
int GoVis_Window_ScalarBar_Remove(int WindowID) { TR(" WindowID=%d", WindowID); WIN(0); w->bar = -1; w->barShown = 0; return RET_OK; }
int GoVis_Window_ScalarBar_ShowHide(int WindowID, u8 Show) { TR(" WindowID=%d Show=%d", WindowID, Show); WIN(0); w->barShown = w->bar != -1 && Show; return RET_OK; }
int GoVis_Window_ScalarBar_IsShown(int WindowID, u8 *Shown) { TR(" WindowID=%d", WindowID); WIN(0); *Shown = w->barShown; return RET_OK; }
static int drawMode(int WindowID, int is2d, int set, int *mode) { WIN(is2d); if (set) w->drawMode = *mode; else *mode = w->drawMode; return RET_OK; }
int GoVis_Window_SetDrawMode(int WindowID, int DrawMode) { TR(" WindowID=%d DrawMode=%d", WindowID, DrawMode); return drawMode(WindowID, 0, 1, &DrawMode); }
int GoVis_Window2D_SetDrawMode(int WindowID, int DrawMode) { TR(" WindowID=%d DrawMode=%d", WindowID, DrawMode); return drawMode(WindowID, 1, 1, &DrawMode); }
int GoVis_Window_GetDrawMode(int WindowID, int *DrawMode) { TR(" WindowID=%d", WindowID); return drawMode(WindowID, 0, 0, DrawMode); }
int GoVis_Window2D_GetDrawMode(int WindowID, int *DrawMode) { TR(" WindowID=%d", WindowID); return drawMode(WindowID, 1, 0, DrawMode); }
int GoVis_Window_SetDrawSpace(int WindowID, double WorkSpaceXMin, double WorkSpaceXMax, double WorkSpaceYMin, double WorkSpaceYMax, double WorkSpaceZMin, double WorkSpaceZMax)
{
    TR(" WindowID=%d WorkSpaceXMin=%g WorkSpaceXMax=%g WorkSpaceYMin=%g WorkSpaceYMax=%g WorkSpaceZMin=%g WorkSpaceZMax=%g", WindowID, WorkSpaceXMin, WorkSpaceXMax, WorkSpaceYMin, WorkSpaceYMax, WorkSpaceZMin, WorkSpaceZMax);
    WIN(0);
    double d[6] = { WorkSpaceXMin, WorkSpaceXMax, WorkSpaceYMin, WorkSpaceYMax, WorkSpaceZMin, WorkSpaceZMax };
    memcpy(w->draw, d, sizeof d);
    return RET_OK;
}
int GoVis_Window2D_SetDrawSpace(int WindowID, double WorkSpaceXMin, double WorkSpaceXMax, double WorkSpaceZMin, double WorkSpaceZMax)
{
    TR(" WindowID=%d WorkSpaceXMin=%g WorkSpaceXMax=%g WorkSpaceZMin=%g WorkSpaceZMax=%g", WindowID, WorkSpaceXMin, WorkSpaceXMax, WorkSpaceZMin, WorkSpaceZMax);
    WIN(1);
    w->draw[0] = WorkSpaceXMin; w->draw[1] = WorkSpaceXMax; w->draw[2] = WorkSpaceZMin; w->draw[3] = WorkSpaceZMax;
    return RET_OK;
}
int GoVis_Window_GetDrawSpace(int WindowID, double *WorkSpaceXMin, double *WorkSpaceXMax, double *WorkSpaceYMin, double *WorkSpaceYMax, double *WorkSpaceZMin, double *WorkSpaceZMax)
{ TR(" WindowID=%d", WindowID); WIN(0); return getd(6, w->draw, WorkSpaceXMin, WorkSpaceXMax, WorkSpaceYMin, WorkSpaceYMax, WorkSpaceZMin, WorkSpaceZMax); }
int GoVis_Window2D_GetDrawSpace(int WindowID, double *WorkSpaceXMin, double *WorkSpaceXMax, double *WorkSpaceZMin, double *WorkSpaceZMax)
{ TR(" WindowID=%d", WindowID); WIN(1); return getd(4, w->draw, WorkSpaceXMin, WorkSpaceXMax, WorkSpaceZMin, WorkSpaceZMax); }
/* nothing is drawn interactively here, so the callbacks are kept but never called */
int GoVis_Window_RegisterCallback_ElementAdded(int WindowID, void *pFunc) { TR(" WindowID=%d pFunc=%p", WindowID, pFunc); WIN(0); w->onAdded = pFunc; return RET_OK; }
int GoVis_Window2D_RegisterCallback_ElementAdded(int WindowID, void *pFunc) { TR(" WindowID=%d pFunc=%p", WindowID, pFunc); WIN(1); w->onAdded = pFunc; return RET_OK; }
int GoVis_Window_RegisterCallback_ElementDragged(int WindowID, void *pFunc) { TR(" WindowID=%d pFunc=%p", WindowID, pFunc); WIN(0); w->onDragged = pFunc; return RET_OK; }
int GoVis_Window2D_RegisterCallback_ElementDragged(int WindowID, void *pFunc) { TR(" WindowID=%d pFunc=%p", WindowID, pFunc); WIN(1); w->onDragged = pFunc; return RET_OK; }

/* ---- elements: common ---- */
int GoVis_Element_GetCount(int WindowID, int *Count) { TR(" WindowID=%d", WindowID); WIN(0); *Count = w->nel; return RET_OK; }
int GoVis_Element2D_GetCount(int WindowID, int *Count) { TR(" WindowID=%d", WindowID); WIN(1); *Count = w->nel; return RET_OK; }
int GoVis_Element_GetIDFromIndex(int WindowID, int Index, int *ElemID) { TR(" WindowID=%d Index=%d", WindowID, Index); WIN(0); return elemAt(w, Index, ElemID); }
int GoVis_Element2D_GetIDFromIndex(int WindowID, int Index, int *ElemID) { TR(" WindowID=%d Index=%d", WindowID, Index); WIN(1); return elemAt(w, Index, ElemID); }
int GoVis_Element_GetType(int WindowID, int ElemID, int *Type) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); *Type = e->type; return RET_OK; }
int GoVis_Element2D_GetType(int WindowID, int ElemID, int *Type) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(1); *Type = e->type; return RET_OK; }
int GoVis_Element_Remove(int WindowID, int ElemID) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); return removeElem(w, e); }
int GoVis_Element2D_Remove(int WindowID, int ElemID) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(1); return removeElem(w, e); }
int GoVis_Element_RemoveAll(int WindowID) { TR(" WindowID=%d", WindowID); WIN(0); return removeAll(w); }
int GoVis_Element2D_RemoveAll(int WindowID) { TR(" WindowID=%d", WindowID); WIN(1); return removeAll(w); }
int GoVis_Element_Show(int WindowID, int ElemID, u8 Show) { TR(" WindowID=%d ElemID=%d Show=%d", WindowID, ElemID, Show); ELEM(0); e->show = Show; return RET_OK; }
int GoVis_Element2D_Show(int WindowID, int ElemID, u8 Show) { TR(" WindowID=%d ElemID=%d Show=%d", WindowID, ElemID, Show); ELEM(1); e->show = Show; return RET_OK; }
int GoVis_Element_HasValidValues(int WindowID, int ElemID, u8 *ValidValues) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); *ValidValues = hasValid(e); return RET_OK; }
int GoVis_Element2D_HasValidValues(int WindowID, int ElemID, u8 *ValidValues) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(1); *ValidValues = hasValid(e); return RET_OK; }
int GoVis_Element_SetTransparency(int WindowID, int ElemID, double Transparency) { TR(" WindowID=%d ElemID=%d Transparency=%g", WindowID, ElemID, Transparency); ELEM(0); e->k.transp = Transparency; return RET_OK; }
int GoVis_Element_GetTransparency(int WindowID, int ElemID, double *Transparency) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); *Transparency = e->k.transp; return RET_OK; }
int GoVis_Element_SetSize(int WindowID, int ElemID, double Size) { TR(" WindowID=%d ElemID=%d Size=%g", WindowID, ElemID, Size); ELEM(0); e->k.size = Size; return RET_OK; }
int GoVis_Element2D_SetSize(int WindowID, int ElemID, double Size) { TR(" WindowID=%d ElemID=%d Size=%g", WindowID, ElemID, Size); ELEM(1); e->k.size = Size; return RET_OK; }
int GoVis_Element_GetSize(int WindowID, int ElemID, double *Size) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); *Size = e->k.size; return RET_OK; }
int GoVis_Element2D_GetSize(int WindowID, int ElemID, double *Size) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(1); *Size = e->k.size; return RET_OK; }
static int setColor(int WindowID, int is2d, int ElemID, u8 r, u8 g, u8 b) { ELEM(is2d); e->k.rgb[0] = r; e->k.rgb[1] = g; e->k.rgb[2] = b; return RET_OK; }
static int getColor(int WindowID, int is2d, int ElemID, u8 *r, u8 *g, u8 *b) { ELEM(is2d); *r = e->k.rgb[0]; *g = e->k.rgb[1]; *b = e->k.rgb[2]; return RET_OK; }
int GoVis_Element_SetColor(int WindowID, int ElemID, u8 Red, u8 Green, u8 Blue)
{ TR(" WindowID=%d ElemID=%d Red=%d Green=%d Blue=%d", WindowID, ElemID, Red, Green, Blue); return setColor(WindowID, 0, ElemID, Red, Green, Blue); }
int GoVis_Element2D_SetColor(int WindowID, int ElemID, u8 Red, u8 Green, u8 Blue)
{ TR(" WindowID=%d ElemID=%d Red=%d Green=%d Blue=%d", WindowID, ElemID, Red, Green, Blue); return setColor(WindowID, 1, ElemID, Red, Green, Blue); }
int GoVis_Element_GetColor(int WindowID, int ElemID, u8 *Red, u8 *Green, u8 *Blue) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return getColor(WindowID, 0, ElemID, Red, Green, Blue); }
int GoVis_Element2D_GetColor(int WindowID, int ElemID, u8 *Red, u8 *Green, u8 *Blue) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return getColor(WindowID, 1, ElemID, Red, Green, Blue); }
int GoVis_Element_SetLighting(int WindowID, int ElemID, double Ambient, double Diffuse, double Specular, double SpecularPower)
{
    TR(" WindowID=%d ElemID=%d Ambient=%g Diffuse=%g Specular=%g SpecularPower=%g", WindowID, ElemID, Ambient, Diffuse, Specular, SpecularPower);
    ELEM(0);
    e->k.light[0] = Ambient; e->k.light[1] = Diffuse; e->k.light[2] = Specular; e->k.light[3] = SpecularPower;
    return RET_OK;
}
int GoVis_Element_GetLighting(int WindowID, int ElemID, double *Ambient, double *Diffuse, double *Specular, double *SpecularPower)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEM(0); return getd(4, e->k.light, Ambient, Diffuse, Specular, SpecularPower); }
/* the look that elements of Type added to this window from now on start with */
int GoVis_Element_SetDefault(int WindowID, int Type, double TransparencyRatio, u8 Red, u8 Green, u8 Blue, double Size, double Ambient, double Diffuse, double Specular, double SpecularPower,
    int Surface_PaletteIndex, u8 Surface_AutoZScaling, double Surface_AutoZScalingExcludePercent, double Surface_MinZ, double Surface_MaxZ, double Line_Length1, double Line_Length2,
    double Plane_XMinSize_Draw, double Plane_XMaxSize_Draw, double Plane_YMinSize_Draw, double Plane_YMaxSize_Draw, double Plane_ZMinSize_Draw, double Plane_ZMaxSize_Draw)
{
    TR(" WindowID=%d Type=%d TransparencyRatio=%g Red=%d Green=%d Blue=%d Size=%g Ambient=%g Diffuse=%g Specular=%g SpecularPower=%g Surface_PaletteIndex=%d Surface_AutoZScaling=%d"
       " Surface_AutoZScalingExcludePercent=%g Surface_MinZ=%g Surface_MaxZ=%g Line_Length1=%g Line_Length2=%g Plane_XMinSize_Draw=%g Plane_XMaxSize_Draw=%g Plane_YMinSize_Draw=%g"
       " Plane_YMaxSize_Draw=%g Plane_ZMinSize_Draw=%g Plane_ZMaxSize_Draw=%g", WindowID, Type, TransparencyRatio, Red, Green, Blue, Size, Ambient, Diffuse, Specular, SpecularPower,
       Surface_PaletteIndex, Surface_AutoZScaling, Surface_AutoZScalingExcludePercent, Surface_MinZ, Surface_MaxZ, Line_Length1, Line_Length2, Plane_XMinSize_Draw, Plane_XMaxSize_Draw,
       Plane_YMinSize_Draw, Plane_YMaxSize_Draw, Plane_ZMinSize_Draw, Plane_ZMaxSize_Draw);
    WIN(0);
    if (Type < -1 || Type >= T_COUNT) return RET_TYPE;
    Look k = { TransparencyRatio, { Red, Green, Blue }, Size, { Ambient, Diffuse, Specular, SpecularPower }, Surface_PaletteIndex, Surface_AutoZScaling,
               Surface_AutoZScalingExcludePercent, Surface_MinZ, Surface_MaxZ, { Line_Length1, Line_Length2 },
               { Plane_XMinSize_Draw, Plane_XMaxSize_Draw, Plane_YMinSize_Draw, Plane_YMaxSize_Draw, Plane_ZMinSize_Draw, Plane_ZMaxSize_Draw } };
    w->def[Type + 1] = k;
    return RET_OK;
}
int GoVis_Element_GetDefault(int WindowID, int Type, double *TransparencyRatio, u8 *Red, u8 *Green, u8 *Blue, double *Size, double *Ambient, double *Diffuse, double *Specular, double *SpecularPower,
    int *Surface_PaletteIndex, u8 *Surface_AutoZScaling, double *Surface_AutoZScalingExcludePercent, double *Surface_MinZ, double *Surface_MaxZ, double *Line_Length1, double *Line_Length2,
    double *Plane_XMinSize_Draw, double *Plane_XMaxSize_Draw, double *Plane_YMinSize_Draw, double *Plane_YMaxSize_Draw, double *Plane_ZMinSize_Draw, double *Plane_ZMaxSize_Draw)
{
    TR(" WindowID=%d Type=%d", WindowID, Type);
    WIN(0);
    if (Type < -1 || Type >= T_COUNT) return RET_TYPE;
    Look *k = &w->def[Type + 1];
    *TransparencyRatio = k->transp; *Red = k->rgb[0]; *Green = k->rgb[1]; *Blue = k->rgb[2]; *Size = k->size;
    getd(4, k->light, Ambient, Diffuse, Specular, SpecularPower);
    *Surface_PaletteIndex = k->palette; *Surface_AutoZScaling = k->zauto; *Surface_AutoZScalingExcludePercent = k->zexclude;
    *Surface_MinZ = k->zmin; *Surface_MaxZ = k->zmax; *Line_Length1 = k->len[0]; *Line_Length2 = k->len[1];
    return getd(6, k->draw, Plane_XMinSize_Draw, Plane_XMaxSize_Draw, Plane_YMinSize_Draw, Plane_YMaxSize_Draw, Plane_ZMinSize_Draw, Plane_ZMaxSize_Draw);
}

/* ---- 3D surfaces (uniform: type 0, non-uniform: type 1) ---- */
int GoVis_Element_Add_SurfaceUniform(int WindowID, i16 *pData, u8 *pIntensity, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, u8 UseStandardRepresentation, int *ElemID)
{
    TR(" WindowID=%d pData n=%d pIntensity n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g UseStandardRepresentation=%d", WindowID, SizeX * SizeY,
       pIntensity ? SizeX * SizeY : 0, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation);
    WIN(0);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    Elem *e = add(w, T_USURF, ElemID);
    e->stdRep = UseStandardRepresentation;
    return setSurface(e, pData, pIntensity, SizeX, SizeY, s);
}
int GoVis_Element_Add_SurfaceNonUniform(int WindowID, i16 *pDataX, i16 *pDataY, i16 *pDataZ, u8 *pIntensity, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, u8 UseStandardRepresentation, int *ElemID)
{
    TR(" WindowID=%d pDataX,pDataY,pDataZ n=%d pIntensity n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g UseStandardRepresentation=%d", WindowID,
       SizeX * SizeY, pIntensity ? SizeX * SizeY : 0, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation);
    WIN(0);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    Elem *e = add(w, T_NSURF, ElemID);
    e->stdRep = UseStandardRepresentation;
    return setSurface(e, pDataZ, pIntensity, SizeX, SizeY, s);
}
static int surfaceSet(int WindowID, int ElemID, int type, const i16 *z, const u8 *intensity, int sx, int sy, double a, double b, double c, double d, double f, double g)
{
    ELEMT(0, type);
    double s[6] = { a, b, c, d, f, g };
    return setSurface(e, z, intensity, sx, sy, s);
}
int GoVis_Element_SurfaceUniform_SetValue(int WindowID, int ElemID, i16 *pData, u8 *pIntensity, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ)
{
    TR(" WindowID=%d ElemID=%d pData n=%d pIntensity n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g", WindowID, ElemID, SizeX * SizeY,
       pIntensity ? SizeX * SizeY : 0, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
    return surfaceSet(WindowID, ElemID, T_USURF, pData, pIntensity, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
}
int GoVis_Element_SurfaceNonUniform_SetValue(int WindowID, int ElemID, i16 *pDataX, i16 *pDataY, i16 *pDataZ, u8 *pIntensity, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ)
{
    TR(" WindowID=%d ElemID=%d pDataX,pDataY,pDataZ n=%d pIntensity n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g", WindowID, ElemID,
       SizeX * SizeY, pIntensity ? SizeX * SizeY : 0, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
    return surfaceSet(WindowID, ElemID, T_NSURF, pDataZ, pIntensity, SizeX, SizeY, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
}
static int addIntensity(int WindowID, int ElemID, int type, int SizeX, int SizeY)
{ ELEMT(0, type); if (SizeX != e->sx || SizeY != e->sy) return -6 /* ret_SizeOutOfRange */; e->showIntensity = 1; return RET_OK; }
int GoVis_Element_SurfaceUniform_AddIntensity(int WindowID, int ElemID, u8 *pIntensity, int SizeX, int SizeY)
{ TR(" WindowID=%d ElemID=%d pIntensity n=%d SizeX=%d SizeY=%d", WindowID, ElemID, SizeX * SizeY, SizeX, SizeY); return addIntensity(WindowID, ElemID, T_USURF, SizeX, SizeY); }
int GoVis_Element_SurfaceNonUniform_AddIntensity(int WindowID, int ElemID, u8 *pIntensity, int SizeX, int SizeY)
{ TR(" WindowID=%d ElemID=%d pIntensity n=%d SizeX=%d SizeY=%d", WindowID, ElemID, SizeX * SizeY, SizeX, SizeY); return addIntensity(WindowID, ElemID, T_NSURF, SizeX, SizeY); }
static int palette(int WindowID, int is2d, int ElemID, int type, int set, int *index) { ELEMT(is2d, type); if (set) e->k.palette = *index; else *index = e->k.palette; return RET_OK; }
int GoVis_Element_SetPalette_SurfaceUniform(int WindowID, int ElemID, int PaletteIndex) { TR(" WindowID=%d ElemID=%d PaletteIndex=%d", WindowID, ElemID, PaletteIndex); return palette(WindowID, 0, ElemID, T_USURF, 1, &PaletteIndex); }
int GoVis_Element_GetPalette_SurfaceUniform(int WindowID, int ElemID, int *PaletteIndex) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return palette(WindowID, 0, ElemID, T_USURF, 0, PaletteIndex); }
int GoVis_Element_SetPalette_SurfaceNonUniform(int WindowID, int ElemID, int PaletteIndex) { TR(" WindowID=%d ElemID=%d PaletteIndex=%d", WindowID, ElemID, PaletteIndex); return palette(WindowID, 0, ElemID, T_NSURF, 1, &PaletteIndex); }
int GoVis_Element_GetPalette_SurfaceNonUniform(int WindowID, int ElemID, int *PaletteIndex) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return palette(WindowID, 0, ElemID, T_NSURF, 0, PaletteIndex); }
static int zSet(int WindowID, int ElemID, int type, u8 Auto, double AutoZExcludePercent, double MinZ, double MaxZ)
{ ELEMT(0, type); e->k.zauto = Auto; e->k.zexclude = AutoZExcludePercent; e->k.zmin = MinZ; e->k.zmax = MaxZ; return RET_OK; }
static int zGet(int WindowID, int ElemID, int type, u8 *Auto, double *AutoZExcludePercent, double *MinZ, double *MaxZ)
{ ELEMT(0, type); *Auto = e->k.zauto; *AutoZExcludePercent = e->k.zexclude; *MinZ = e->k.zmin; *MaxZ = e->k.zmax; return RET_OK; }
int GoVis_Element_ZScalingPalette_SurfaceUniform(int WindowID, int ElemID, u8 Auto, double AutoZExcludePercent, double MinZ, double MaxZ)
{ TR(" WindowID=%d ElemID=%d Auto=%d AutoZExcludePercent=%g MinZ=%g MaxZ=%g", WindowID, ElemID, Auto, AutoZExcludePercent, MinZ, MaxZ); return zSet(WindowID, ElemID, T_USURF, Auto, AutoZExcludePercent, MinZ, MaxZ); }
int GoVis_Element_ZScalingPalette_SurfaceNonUniform(int WindowID, int ElemID, u8 Auto, double AutoZExcludePercent, double MinZ, double MaxZ)
{ TR(" WindowID=%d ElemID=%d Auto=%d AutoZExcludePercent=%g MinZ=%g MaxZ=%g", WindowID, ElemID, Auto, AutoZExcludePercent, MinZ, MaxZ); return zSet(WindowID, ElemID, T_NSURF, Auto, AutoZExcludePercent, MinZ, MaxZ); }
int GoVis_Element_GetZScalingPalette_SurfaceUniform(int WindowID, int ElemID, u8 *Auto, double *AutoZExcludePercent, double *MinZ, double *MaxZ)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return zGet(WindowID, ElemID, T_USURF, Auto, AutoZExcludePercent, MinZ, MaxZ); }
int GoVis_Element_GetZScalingPalette_SurfaceNonUniform(int WindowID, int ElemID, u8 *Auto, double *AutoZExcludePercent, double *MinZ, double *MaxZ)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return zGet(WindowID, ElemID, T_NSURF, Auto, AutoZExcludePercent, MinZ, MaxZ); }
/* which: 0 the intensity flag, 1 the representation flag */
static int flag(int WindowID, int ElemID, int type, int which, int set, u8 *value)
{
    ELEMT(0, type);
    u8 *f = which ? &e->stdRep : &e->showIntensity;
    if (set) *f = *value; else *value = *f;
    return RET_OK;
}
int GoVis_Element_ShowIntensity_SurfaceUniform(int WindowID, int ElemID, u8 ShowIntensity) { TR(" WindowID=%d ElemID=%d ShowIntensity=%d", WindowID, ElemID, ShowIntensity); return flag(WindowID, ElemID, T_USURF, 0, 1, &ShowIntensity); }
int GoVis_Element_ShowIntensity_SurfaceNonUniform(int WindowID, int ElemID, u8 ShowIntensity) { TR(" WindowID=%d ElemID=%d ShowIntensity=%d", WindowID, ElemID, ShowIntensity); return flag(WindowID, ElemID, T_NSURF, 0, 1, &ShowIntensity); }
int GoVis_Element3D_SurfaceUniform_SetRepresentationMode(int WindowID, int ElemID, u8 UseStandardRepresentation)
{ TR(" WindowID=%d ElemID=%d UseStandardRepresentation=%d", WindowID, ElemID, UseStandardRepresentation); return flag(WindowID, ElemID, T_USURF, 1, 1, &UseStandardRepresentation); }
int GoVis_Element3D_SurfaceUniform_GetRepresentationMode(int WindowID, int ElemID, u8 *UseStandardRepresentation)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return flag(WindowID, ElemID, T_USURF, 1, 0, UseStandardRepresentation); }
int GoVis_Element3D_SurfaceNonUniform_SetRepresentationMode(int WindowID, int ElemID, u8 UseStandardRepresentation)
{ TR(" WindowID=%d ElemID=%d UseStandardRepresentation=%d", WindowID, ElemID, UseStandardRepresentation); return flag(WindowID, ElemID, T_NSURF, 1, 1, &UseStandardRepresentation); }
int GoVis_Element3D_SurfaceNonUniform_GetRepresentationMode(int WindowID, int ElemID, u8 *UseStandardRepresentation)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return flag(WindowID, ElemID, T_NSURF, 1, 0, UseStandardRepresentation); }

/* ---- 2D images (a uniform grid, type 0), their samples kept as given ---- */
int GoVis_Element2D_Add_ImageShort(int WindowID, i16 *pData, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, int PaletteIndex, int *ElemID)
{
    TR(" WindowID=%d pData n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g PaletteIndex=%d", WindowID, SizeX * SizeY, SizeX, SizeY,
       ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
    WIN(1);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    Elem *e = add(w, T_USURF, ElemID);
    e->valid = anyValid16(pData, SizeX * SizeY);
    return setImage(e, pData, (size_t)SizeX * SizeY * sizeof(i16), SizeX, SizeY, s, PaletteIndex);
}
int GoVis_Element2D_Add_ImageByte(int WindowID, u8 *pData, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, int PaletteIndex, int *ElemID)
{
    TR(" WindowID=%d pData n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g PaletteIndex=%d", WindowID, SizeX * SizeY, SizeX, SizeY,
       ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
    WIN(1);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    return setImage(add(w, T_USURF, ElemID), pData, (size_t)SizeX * SizeY, SizeX, SizeY, s, PaletteIndex);
}
int GoVis_Element2D_SetPalette_Image(int WindowID, int ElemID, int PaletteIndex) { TR(" WindowID=%d ElemID=%d PaletteIndex=%d", WindowID, ElemID, PaletteIndex); return palette(WindowID, 1, ElemID, T_USURF, 1, &PaletteIndex); }
int GoVis_Element2D_GetPalette_Image(int WindowID, int ElemID, int *PaletteIndex) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); return palette(WindowID, 1, ElemID, T_USURF, 0, PaletteIndex); }
int GoVis_Element2D_Image_GetImageSize(int WindowID, int ElemID, int *SizeX, int *SizeY) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_USURF); *SizeX = e->sx; *SizeY = e->sy; return RET_OK; }
int GoVis_Element2D_Image_GetValue(int WindowID, int ElemID, u8 *pData, double *ScaleX, double *ScaleY, double *ScaleZ, double *OffsetX, double *OffsetY, double *OffsetZ)
{
    TR(" WindowID=%d ElemID=%d", WindowID, ElemID);
    ELEMT(1, T_USURF);
    memcpy(pData, e->raw, e->rawlen);
    return getd(6, e->scale, ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
}
int GoVis_Element2D_Image_SetValueByte(int WindowID, int ElemID, u8 *pData, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, int PaletteIndex)
{
    TR(" WindowID=%d ElemID=%d pData n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g PaletteIndex=%d", WindowID, ElemID, SizeX * SizeY, SizeX, SizeY,
       ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
    ELEMT(1, T_USURF);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    e->valid = 1;
    return setImage(e, pData, (size_t)SizeX * SizeY, SizeX, SizeY, s, PaletteIndex);
}
int GoVis_Element2D_Image_SetValueShort(int WindowID, int ElemID, i16 *pData, int SizeX, int SizeY,
    double ScaleX, double ScaleY, double ScaleZ, double OffsetX, double OffsetY, double OffsetZ, int PaletteIndex)
{
    TR(" WindowID=%d ElemID=%d pData n=%d SizeX=%d SizeY=%d ScaleX=%g ScaleY=%g ScaleZ=%g OffsetX=%g OffsetY=%g OffsetZ=%g PaletteIndex=%d", WindowID, ElemID, SizeX * SizeY, SizeX, SizeY,
       ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
    ELEMT(1, T_USURF);
    double s[6] = { ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ };
    e->valid = anyValid16(pData, SizeX * SizeY);
    return setImage(e, pData, (size_t)SizeX * SizeY * sizeof(i16), SizeX, SizeY, s, PaletteIndex);
}

/* ---- points: v = X, Y, Z (2D: X, Z); the 3D size is the element size ---- */
int GoVis_Element_Add_Point(int WindowID, double X, double Y, double Z, int *ElemID)
{ TR(" WindowID=%d X=%g Y=%g Z=%g", WindowID, X, Y, Z); WIN(0); return put(add(w, T_POINT, ElemID), 3, X, Y, Z); }
int GoVis_Element2D_Add_Point(int WindowID, double X, double Z, int *ElemID)
{ TR(" WindowID=%d X=%g Z=%g", WindowID, X, Z); WIN(1); return put(add(w, T_POINT, ElemID), 2, X, Z); }
int GoVis_Element_Point_GetValue(int WindowID, int ElemID, double *X, double *Y, double *Z, double *Size)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_POINT); *Size = e->k.size; return get(e, 3, X, Y, Z); }
int GoVis_Element2D_Point_GetValue(int WindowID, int ElemID, double *X, double *Z) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_POINT); return get(e, 2, X, Z); }
int GoVis_Element_Point_SetValue(int WindowID, int ElemID, double X, double Y, double Z, double Size)
{ TR(" WindowID=%d ElemID=%d X=%g Y=%g Z=%g Size=%g", WindowID, ElemID, X, Y, Z, Size); ELEMT(0, T_POINT); e->k.size = Size; return put(e, 3, X, Y, Z); }
int GoVis_Element2D_Point_SetValue(int WindowID, int ElemID, double X, double Z) { TR(" WindowID=%d ElemID=%d X=%g Z=%g", WindowID, ElemID, X, Z); ELEMT(1, T_POINT); return put(e, 2, X, Z); }

/* ---- lines: v = the two end points (a point and a vector give point and point + vector) ---- */
int GoVis_Element_Add_Line(int WindowID, double X, double Y, double Z, double VecX, double VecY, double VecZ, int *ElemID)
{ TR(" WindowID=%d X=%g Y=%g Z=%g VecX=%g VecY=%g VecZ=%g", WindowID, X, Y, Z, VecX, VecY, VecZ); WIN(0); return put(add(w, T_LINE, ElemID), 6, X, Y, Z, X + VecX, Y + VecY, Z + VecZ); }
int GoVis_Element2D_Add_Line(int WindowID, double X, double Y, double VecX, double VecY, int *ElemID, signed char *pRowName)
{
    TR(" WindowID=%d X=%g Y=%g VecX=%g VecY=%g RowName=%s", WindowID, X, Y, VecX, VecY, pRowName ? (char *)pRowName : "");
    WIN(1);
    Elem *e = add(w, T_LINE, ElemID);
    setName(e, pRowName);
    return put(e, 4, X, Y, X + VecX, Y + VecY);
}
int GoVis_Element2D_Add_Line_2Points(int WindowID, double X1, double Y1, double X2, double Y2, u8 IgnoreDrawSizeLimits, int *ElemID, signed char *pRowName)
{
    TR(" WindowID=%d X1=%g Y1=%g X2=%g Y2=%g IgnoreDrawSizeLimits=%d RowName=%s", WindowID, X1, Y1, X2, Y2, IgnoreDrawSizeLimits, pRowName ? (char *)pRowName : "");
    WIN(1);
    Elem *e = add(w, T_LINE, ElemID);
    setName(e, pRowName);
    e->ignoreDrawLimits = IgnoreDrawSizeLimits;
    return put(e, 4, X1, Y1, X2, Y2);
}
int GoVis_Element_SetLength_Line(int WindowID, int ElemID, double Length_1, double Length_2)
{ TR(" WindowID=%d ElemID=%d Length_1=%g Length_2=%g", WindowID, ElemID, Length_1, Length_2); ELEMT(0, T_LINE); e->k.len[0] = Length_1; e->k.len[1] = Length_2; return RET_OK; }
int GoVis_Element_GetLength_Line(int WindowID, int ElemID, double *Length_1, double *Length_2) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_LINE); return getd(2, e->k.len, Length_1, Length_2); }
int GoVis_Element_SetDrawLimit_Line(int WindowID, int ElemID, double Draw_XMinSize, double Draw_XMaxSize, double Draw_YMinSize, double Draw_YMaxSize, double Draw_ZMinSize, double Draw_ZMaxSize)
{
    TR(" WindowID=%d ElemID=%d Draw_XMinSize=%g Draw_XMaxSize=%g Draw_YMinSize=%g Draw_YMaxSize=%g Draw_ZMinSize=%g Draw_ZMaxSize=%g", WindowID, ElemID,
       Draw_XMinSize, Draw_XMaxSize, Draw_YMinSize, Draw_YMaxSize, Draw_ZMinSize, Draw_ZMaxSize);
    ELEMT(0, T_LINE);
    double d[6] = { Draw_XMinSize, Draw_XMaxSize, Draw_YMinSize, Draw_YMaxSize, Draw_ZMinSize, Draw_ZMaxSize };
    memcpy(e->k.draw, d, sizeof d);
    return RET_OK;
}
int GoVis_Element_Line_GetValue(int WindowID, int ElemID, double *X1, double *Y1, double *Z1, double *X2, double *Y2, double *Z2)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_LINE); return get(e, 6, X1, Y1, Z1, X2, Y2, Z2); }
int GoVis_Element2D_Line_GetValue(int WindowID, int ElemID, double *X1, double *Y1, double *X2, double *Y2) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_LINE); return get(e, 4, X1, Y1, X2, Y2); }
int GoVis_Element_Line_SetValue(int WindowID, int ElemID, double X1, double Y1, double Z1, double X2, double Y2, double Z2)
{ TR(" WindowID=%d ElemID=%d X1=%g Y1=%g Z1=%g X2=%g Y2=%g Z2=%g", WindowID, ElemID, X1, Y1, Z1, X2, Y2, Z2); ELEMT(0, T_LINE); return put(e, 6, X1, Y1, Z1, X2, Y2, Z2); }
int GoVis_Element2D_Line_SetValue(int WindowID, int ElemID, double X1, double Y1, double X2, double Y2, u8 IgnoreDrawSizeLimits)
{
    TR(" WindowID=%d ElemID=%d X1=%g Y1=%g X2=%g Y2=%g IgnoreDrawSizeLimits=%d", WindowID, ElemID, X1, Y1, X2, Y2, IgnoreDrawSizeLimits);
    ELEMT(1, T_LINE);
    e->ignoreDrawLimits = IgnoreDrawSizeLimits;
    return put(e, 4, X1, Y1, X2, Y2);
}

/* ---- circles: v = centre, radius, normal (2D: X, Y, Radius) ---- */
int GoVis_Element_Add_Circle(int WindowID, double X, double Y, double Z, double Radius, double VecNormalX, double VecNormalY, double VecNormalZ, int *ElemID)
{
    TR(" WindowID=%d X=%g Y=%g Z=%g Radius=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g", WindowID, X, Y, Z, Radius, VecNormalX, VecNormalY, VecNormalZ);
    WIN(0);
    return put(add(w, T_CIRCLE, ElemID), 7, X, Y, Z, Radius, VecNormalX, VecNormalY, VecNormalZ);
}
int GoVis_Element2D_Add_Circle(int WindowID, double X, double Y, double Radius, int *ElemID)
{ TR(" WindowID=%d X=%g Y=%g Radius=%g", WindowID, X, Y, Radius); WIN(1); return put(add(w, T_CIRCLE, ElemID), 3, X, Y, Radius); }
int GoVis_Element_Circle_GetValue(int WindowID, int ElemID, double *X, double *Y, double *Z, double *Radius, double *VecNormalX, double *VecNormalY, double *VecNormalZ)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_CIRCLE); return get(e, 7, X, Y, Z, Radius, VecNormalX, VecNormalY, VecNormalZ); }
int GoVis_Element2D_Circle_GetValue(int WindowID, int ElemID, double *X, double *Y, double *Radius) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_CIRCLE); return get(e, 3, X, Y, Radius); }
int GoVis_Element_Circle_SetValue(int WindowID, int ElemID, double X, double Y, double Z, double Radius, double VecNormalX, double VecNormalY, double VecNormalZ)
{
    TR(" WindowID=%d ElemID=%d X=%g Y=%g Z=%g Radius=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g", WindowID, ElemID, X, Y, Z, Radius, VecNormalX, VecNormalY, VecNormalZ);
    ELEMT(0, T_CIRCLE);
    return put(e, 7, X, Y, Z, Radius, VecNormalX, VecNormalY, VecNormalZ);
}
int GoVis_Element2D_Circle_SetValue(int WindowID, int ElemID, double X, double Y, double Radius)
{ TR(" WindowID=%d ElemID=%d X=%g Y=%g Radius=%g", WindowID, ElemID, X, Y, Radius); ELEMT(1, T_CIRCLE); return put(e, 3, X, Y, Radius); }

/* ---- planes: v = a point of the plane and the normal as given; the distance form uses the unit normal ---- */
static int planeDist(Elem *e, double dist, double nx, double ny, double nz)
{
    double ux = nx, uy = ny, uz = nz;
    unit(&ux, &uy, &uz);
    return put(e, 6, ux * dist, uy * dist, uz * dist, nx, ny, nz);
}
int GoVis_Element_Add_Plane(int WindowID, double DistanceToOrigin, double VecNormalX, double VecNormalY, double VecNormalZ, int *ElemID)
{
    TR(" WindowID=%d DistanceToOrigin=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g", WindowID, DistanceToOrigin, VecNormalX, VecNormalY, VecNormalZ);
    WIN(0);
    return planeDist(add(w, T_PLANE, ElemID), DistanceToOrigin, VecNormalX, VecNormalY, VecNormalZ);
}
int GoVis_Element_SetDrawSize_Plane(int WindowID, int ElemID, double XMinSize_Draw, double XMaxSize_Draw, double YMinSize_Draw, double YMaxSize_Draw, double ZMinSize_Draw, double ZMaxSize_Draw)
{
    TR(" WindowID=%d ElemID=%d XMinSize_Draw=%g XMaxSize_Draw=%g YMinSize_Draw=%g YMaxSize_Draw=%g ZMinSize_Draw=%g ZMaxSize_Draw=%g", WindowID, ElemID,
       XMinSize_Draw, XMaxSize_Draw, YMinSize_Draw, YMaxSize_Draw, ZMinSize_Draw, ZMaxSize_Draw);
    ELEMT(0, T_PLANE);
    double d[6] = { XMinSize_Draw, XMaxSize_Draw, YMinSize_Draw, YMaxSize_Draw, ZMinSize_Draw, ZMaxSize_Draw };
    memcpy(e->k.draw, d, sizeof d);
    return RET_OK;
}
int GoVis_Element_GetDrawSize_Plane(int WindowID, int ElemID, double *XMinSize_Draw, double *XMaxSize_Draw, double *YMinSize_Draw, double *YMaxSize_Draw, double *ZMinSize_Draw, double *ZMaxSize_Draw)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_PLANE); return getd(6, e->k.draw, XMinSize_Draw, XMaxSize_Draw, YMinSize_Draw, YMaxSize_Draw, ZMinSize_Draw, ZMaxSize_Draw); }
int GoVis_Element_Plane_GetValue(int WindowID, int ElemID, double *PX, double *PY, double *PZ, double *VecNormalX, double *VecNormalY, double *VecNormalZ)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_PLANE); return get(e, 6, PX, PY, PZ, VecNormalX, VecNormalY, VecNormalZ); }
int GoVis_Element_Plane_SetValue(int WindowID, int ElemID, double PX, double PY, double PZ, double VecNormalX, double VecNormalY, double VecNormalZ)
{
    TR(" WindowID=%d ElemID=%d PX=%g PY=%g PZ=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g", WindowID, ElemID, PX, PY, PZ, VecNormalX, VecNormalY, VecNormalZ);
    ELEMT(0, T_PLANE);
    return put(e, 6, PX, PY, PZ, VecNormalX, VecNormalY, VecNormalZ);
}
int GoVis_Element_Plane_GetValue2(int WindowID, int ElemID, double *DistToOrigin, double *VecNormalX, double *VecNormalY, double *VecNormalZ)
{
    TR(" WindowID=%d ElemID=%d", WindowID, ElemID);
    ELEMT(0, T_PLANE);
    double ux = e->v[3], uy = e->v[4], uz = e->v[5];
    unit(&ux, &uy, &uz);
    *DistToOrigin = e->v[0] * ux + e->v[1] * uy + e->v[2] * uz;
    return getd(3, e->v + 3, VecNormalX, VecNormalY, VecNormalZ);
}
int GoVis_Element_Plane_SetValue2(int WindowID, int ElemID, double DistToOrigin, double VecNormalX, double VecNormalY, double VecNormalZ)
{
    TR(" WindowID=%d ElemID=%d DistToOrigin=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g", WindowID, ElemID, DistToOrigin, VecNormalX, VecNormalY, VecNormalZ);
    ELEMT(0, T_PLANE);
    return planeDist(e, DistToOrigin, VecNormalX, VecNormalY, VecNormalZ);
}

/* ---- ellipses: v = centre, major, minor, angle of the major axis ---- */
int GoVis_Element_Add_Ellipse(int WindowID, double X, double Y, double Z, double Major, double Minor, double AngleZMajor, int *ElemID)
{ TR(" WindowID=%d X=%g Y=%g Z=%g Major=%g Minor=%g AngleZMajor=%g", WindowID, X, Y, Z, Major, Minor, AngleZMajor); WIN(0); return put(add(w, T_ELLIPSE, ElemID), 6, X, Y, Z, Major, Minor, AngleZMajor); }
int GoVis_Element2D_Add_Ellipse(int WindowID, double X, double Y, double Major, double Minor, double AngleMajor, int *ElemID)
{ TR(" WindowID=%d X=%g Y=%g Major=%g Minor=%g AngleMajor=%g", WindowID, X, Y, Major, Minor, AngleMajor); WIN(1); return put(add(w, T_ELLIPSE, ElemID), 5, X, Y, Major, Minor, AngleMajor); }
int GoVis_Element_Ellipse_GetValue(int WindowID, int ElemID, double *X, double *Y, double *Z, double *Major, double *Minor, double *AngleZMajor)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_ELLIPSE); return get(e, 6, X, Y, Z, Major, Minor, AngleZMajor); }
int GoVis_Element2D_Ellipse_GetValue(int WindowID, int ElemID, double *X, double *Y, double *Major, double *Minor, double *AngleMajor)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_ELLIPSE); return get(e, 5, X, Y, Major, Minor, AngleMajor); }
int GoVis_Element_Ellipse_SetValue(int WindowID, int ElemID, double X, double Y, double Z, double Major, double Minor, double AngleZMajor)
{ TR(" WindowID=%d ElemID=%d X=%g Y=%g Z=%g Major=%g Minor=%g AngleZMajor=%g", WindowID, ElemID, X, Y, Z, Major, Minor, AngleZMajor); ELEMT(0, T_ELLIPSE); return put(e, 6, X, Y, Z, Major, Minor, AngleZMajor); }
int GoVis_Element2D_Ellipse_SetValue(int WindowID, int ElemID, double X, double Y, double Major, double Minor, double AngleMajor)
{ TR(" WindowID=%d ElemID=%d X=%g Y=%g Major=%g Minor=%g AngleMajor=%g", WindowID, ElemID, X, Y, Major, Minor, AngleMajor); ELEMT(1, T_ELLIPSE); return put(e, 5, X, Y, Major, Minor, AngleMajor); }

/* ---- cylinders: v = base point, tip point, radius; the second form is centre, axis, radius, height ---- */
int GoVis_Element_Add_Cylinder(int WindowID, double X1, double Y1, double Z1, double X2, double Y2, double Z2, double Radius, int *ElemID)
{ TR(" WindowID=%d X1=%g Y1=%g Z1=%g X2=%g Y2=%g Z2=%g Radius=%g", WindowID, X1, Y1, Z1, X2, Y2, Z2, Radius); WIN(0); return put(add(w, T_CYLINDER, ElemID), 7, X1, Y1, Z1, X2, Y2, Z2, Radius); }
int GoVis_Element_Cylinder_GetValue(int WindowID, int ElemID, double *X1, double *Y1, double *Z1, double *X2, double *Y2, double *Z2, double *Radius)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_CYLINDER); return get(e, 7, X1, Y1, Z1, X2, Y2, Z2, Radius); }
int GoVis_Element_Cylinder_SetValue(int WindowID, int ElemID, double X1, double Y1, double Z1, double X2, double Y2, double Z2, double Radius)
{ TR(" WindowID=%d ElemID=%d X1=%g Y1=%g Z1=%g X2=%g Y2=%g Z2=%g Radius=%g", WindowID, ElemID, X1, Y1, Z1, X2, Y2, Z2, Radius); ELEMT(0, T_CYLINDER); return put(e, 7, X1, Y1, Z1, X2, Y2, Z2, Radius); }
int GoVis_Element_Cylinder_GetValue2(int WindowID, int ElemID, double *CenterX, double *CenterY, double *CenterZ, double *VecNormalX, double *VecNormalY, double *VecNormalZ, double *Radius, double *Height)
{
    TR(" WindowID=%d ElemID=%d", WindowID, ElemID);
    ELEMT(0, T_CYLINDER);
    double *v = e->v, ax = v[3] - v[0], ay = v[4] - v[1], az = v[5] - v[2];
    *Height = sqrt(ax * ax + ay * ay + az * az);
    unit(&ax, &ay, &az);
    *CenterX = (v[0] + v[3]) / 2; *CenterY = (v[1] + v[4]) / 2; *CenterZ = (v[2] + v[5]) / 2;
    *VecNormalX = ax; *VecNormalY = ay; *VecNormalZ = az; *Radius = v[6];
    return RET_OK;
}
int GoVis_Element_Cylinder_SetValue2(int WindowID, int ElemID, double CenterX, double CenterY, double CenterZ, double VecNormalX, double VecNormalY, double VecNormalZ, double Radius, double Height)
{
    TR(" WindowID=%d ElemID=%d CenterX=%g CenterY=%g CenterZ=%g VecNormalX=%g VecNormalY=%g VecNormalZ=%g Radius=%g Height=%g", WindowID, ElemID,
       CenterX, CenterY, CenterZ, VecNormalX, VecNormalY, VecNormalZ, Radius, Height);
    ELEMT(0, T_CYLINDER);
    double h = Height / 2;
    unit(&VecNormalX, &VecNormalY, &VecNormalZ);
    return put(e, 7, CenterX - VecNormalX * h, CenterY - VecNormalY * h, CenterZ - VecNormalZ * h, CenterX + VecNormalX * h, CenterY + VecNormalY * h, CenterZ + VecNormalZ * h, Radius);
}

/* ---- profiles (uniform: type 2, non-uniform: type 3); the points are kept scaled, short.MinValue is no data ---- */
int GoVis_Element_Add_ProfileUniform(int WindowID, i16 *pDataZ, int SizeX, double ScaleX, double ScaleZ, double OffsetX, double OffsetZ, double YPos, int *ElemID)
{
    TR(" WindowID=%d pDataZ n=%d ScaleX=%g ScaleZ=%g OffsetX=%g OffsetZ=%g YPos=%g", WindowID, SizeX, ScaleX, ScaleZ, OffsetX, OffsetZ, YPos);
    WIN(0);
    Elem *e = add(w, T_UPROF, ElemID);
    int r = setPts16(e, 0, SizeX, NULL, pDataZ, ScaleX, ScaleZ, OffsetX, OffsetZ, YPos);
    swapYZ(e);
    return r;
}
int GoVis_Element_Add_ProfileNonUniform(int WindowID, i16 *pDataX, i16 *pDataZ, int SizeX, double ScaleX, double ScaleZ, double OffsetX, double OffsetZ, double YPos, int *ElemID)
{
    TR(" WindowID=%d pDataX,pDataZ n=%d ScaleX=%g ScaleZ=%g OffsetX=%g OffsetZ=%g YPos=%g", WindowID, SizeX, ScaleX, ScaleZ, OffsetX, OffsetZ, YPos);
    WIN(0);
    Elem *e = add(w, T_NPROF, ElemID);
    int r = setPts16(e, 0, SizeX, pDataX, pDataZ, ScaleX, ScaleZ, OffsetX, OffsetZ, YPos);
    swapYZ(e);
    return r;
}
int GoVis_Element2D_Add_ProfileUniform(int WindowID, i16 *pDataY, int SizeX, double ScaleX, double ScaleY, double OffsetX, double OffsetY, int *ElemID)
{
    TR(" WindowID=%d pDataY n=%d ScaleX=%g ScaleY=%g OffsetX=%g OffsetY=%g", WindowID, SizeX, ScaleX, ScaleY, OffsetX, OffsetY);
    WIN(1);
    return setPts16(add(w, T_UPROF, ElemID), 0, SizeX, NULL, pDataY, ScaleX, ScaleY, OffsetX, OffsetY, 0);
}
int GoVis_Element2D_ProfileUniform_GetPointCount(int WindowID, int ElemID, int *PointCount) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_UPROF); *PointCount = e->n; return RET_OK; }
int GoVis_Element2D_ProfileUniform_GetValue(int WindowID, int ElemID, double *pX, double *pY, u8 *pValid)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_UPROF); return getPts(e, pX, pY, NULL, pValid); }
int GoVis_Element2D_ProfileUniform_SetValue(int WindowID, int ElemID, int PointCount, i16 *pDataZ, double ScaleX, double ScaleZ, double OffsetX, double OffsetZ)
{
    TR(" WindowID=%d ElemID=%d PointCount=%d pDataZ n=%d ScaleX=%g ScaleZ=%g OffsetX=%g OffsetZ=%g", WindowID, ElemID, PointCount, PointCount, ScaleX, ScaleZ, OffsetX, OffsetZ);
    ELEMT(1, T_UPROF);
    return setPts16(e, 0, PointCount, NULL, pDataZ, ScaleX, ScaleZ, OffsetX, OffsetZ, 0);
}
int GoVis_Element2D_Add_ProfileNonUniform_GocData(int WindowID, i16 *pDataX, i16 *pDataY, int SizeX, double ScaleX, double ScaleY, double OffsetX, double OffsetY, int *ElemID, signed char *pRowName)
{
    TR(" WindowID=%d pDataX,pDataY n=%d ScaleX=%g ScaleY=%g OffsetX=%g OffsetY=%g RowName=%s", WindowID, SizeX, ScaleX, ScaleY, OffsetX, OffsetY, pRowName ? (char *)pRowName : "");
    WIN(1);
    Elem *e = add(w, T_NPROF, ElemID);
    setName(e, pRowName);
    return setPts16(e, 0, SizeX, pDataX, pDataY, ScaleX, ScaleY, OffsetX, OffsetY, 0);
}
int GoVis_Element2D_Add_ProfileNonUniform_GeneralData(int WindowID, double *pDataX, double *pDataY, u8 *pValid, int SizeX, int *ElemID, signed char *pRowName)
{
    TR(" WindowID=%d pDataX,pDataY n=%d pValid n=%d RowName=%s", WindowID, SizeX, pValid ? SizeX : 0, pRowName ? (char *)pRowName : "");
    WIN(1);
    Elem *e = add(w, T_NPROF, ElemID);
    setName(e, pRowName);
    return setPts(e, 0, SizeX, pDataX, pDataY, NULL, pValid);
}
int GoVis_Element2D_ProfileNonUniform_GetPointCount(int WindowID, int ElemID, int *PointCount) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_NPROF); *PointCount = e->n; return RET_OK; }
int GoVis_Element2D_ProfileNonUniform_GetValue(int WindowID, int ElemID, double *pX, double *pY, u8 *pValid)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_NPROF); return getPts(e, pX, pY, NULL, pValid); }
int GoVis_Element2D_ProfileNonUniform_SetValue_GocData(int WindowID, int ElemID, int PointCount, i16 *pDataX, i16 *pDataY, double ScaleX, double ScaleY, double OffsetX, double OffsetY)
{
    TR(" WindowID=%d ElemID=%d PointCount=%d pDataX,pDataY n=%d ScaleX=%g ScaleY=%g OffsetX=%g OffsetY=%g", WindowID, ElemID, PointCount, PointCount, ScaleX, ScaleY, OffsetX, OffsetY);
    ELEMT(1, T_NPROF);
    return setPts16(e, 0, PointCount, pDataX, pDataY, ScaleX, ScaleY, OffsetX, OffsetY, 0);
}
int GoVis_Element2D_ProfileNonUniform_SetValue_GeneralData(int WindowID, int ElemID, int PointCount, double *pDataX, double *pDataY, u8 *pValid)
{
    TR(" WindowID=%d ElemID=%d PointCount=%d pDataX,pDataY n=%d pValid n=%d", WindowID, ElemID, PointCount, PointCount, pValid ? PointCount : 0);
    ELEMT(1, T_NPROF);
    return setPts(e, 0, PointCount, pDataX, pDataY, NULL, pValid);
}
int GoVis_Element2D_ProfileNonUniform_AttachValues_GocData(int WindowID, int ElemID, int AttachPointCount, i16 *pDataX, i16 *pDataY, double ScaleX, double ScaleY, double OffsetX, double OffsetY)
{
    TR(" WindowID=%d ElemID=%d AttachPointCount=%d pDataX,pDataY n=%d ScaleX=%g ScaleY=%g OffsetX=%g OffsetY=%g", WindowID, ElemID, AttachPointCount, AttachPointCount, ScaleX, ScaleY, OffsetX, OffsetY);
    ELEMT(1, T_NPROF);
    return setPts16(e, e->n, AttachPointCount, pDataX, pDataY, ScaleX, ScaleY, OffsetX, OffsetY, 0);
}
int GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralData(int WindowID, int ElemID, int AttachPointCount, double *pDataX, double *pDataY, u8 *pValid)
{
    TR(" WindowID=%d ElemID=%d AttachPointCount=%d pDataX,pDataY n=%d pValid n=%d", WindowID, ElemID, AttachPointCount, AttachPointCount, pValid ? AttachPointCount : 0);
    ELEMT(1, T_NPROF);
    return setPts(e, e->n, AttachPointCount, pDataX, pDataY, NULL, pValid);
}
int GoVis_Element2D_ProfileNonUniform_SetMarkerSize(int WindowID, int ElemID, double newSize) { TR(" WindowID=%d ElemID=%d newSize=%g", WindowID, ElemID, newSize); ELEMT(1, T_NPROF); e->k.size = newSize; return RET_OK; }

/* ---- cubes: v = centre, sizes, angle about Z ---- */
int GoVis_Element_Add_Cube(int WindowID, double PX, double PY, double PZ, double SizeX, double SizeY, double SizeZ, double AngleZ, u8 OnlyEdges, int *ElemID)
{
    TR(" WindowID=%d PX=%g PY=%g PZ=%g SizeX=%g SizeY=%g SizeZ=%g AngleZ=%g OnlyEdges=%d", WindowID, PX, PY, PZ, SizeX, SizeY, SizeZ, AngleZ, OnlyEdges);
    WIN(0);
    Elem *e = add(w, T_CUBE, ElemID);
    e->closed = !OnlyEdges;
    return put(e, 7, PX, PY, PZ, SizeX, SizeY, SizeZ, AngleZ);
}
int GoVis_Element_Cube_GetValue(int WindowID, int ElemID, double *PXCenter, double *PYCenter, double *PZCenter, double *SizeX, double *SizeY, double *SizeZ, double *AngleZ)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_CUBE); return get(e, 7, PXCenter, PYCenter, PZCenter, SizeX, SizeY, SizeZ, AngleZ); }
int GoVis_Element_Cube_SetValue(int WindowID, int ElemID, double PXCenter, double PYCenter, double PZCenter, double SizeX, double SizeY, double SizeZ, double AngleZ)
{
    TR(" WindowID=%d ElemID=%d PXCenter=%g PYCenter=%g PZCenter=%g SizeX=%g SizeY=%g SizeZ=%g AngleZ=%g", WindowID, ElemID, PXCenter, PYCenter, PZCenter, SizeX, SizeY, SizeZ, AngleZ);
    ELEMT(0, T_CUBE);
    return put(e, 7, PXCenter, PYCenter, PZCenter, SizeX, SizeY, SizeZ, AngleZ);
}

/* ---- rectangles: v = centre, sizes, angle; a 3D rectangle given by its corner (Center = 0) is centred here ---- */
int GoVis_Element_Add_Rectangle(int WindowID, u8 Center, double PX, double PY, double PZ, double SizeX, double SizeZ, double Angle, int *ElemID)
{
    TR(" WindowID=%d Center=%d PX=%g PY=%g PZ=%g SizeX=%g SizeZ=%g Angle=%g", WindowID, Center, PX, PY, PZ, SizeX, SizeZ, Angle);
    WIN(0);
    if (!Center) { PX += SizeX / 2; PZ += SizeZ / 2; }
    return put(add(w, T_RECT, ElemID), 6, PX, PY, PZ, SizeX, SizeZ, Angle);
}
int GoVis_Element2D_Add_Rectangle(int WindowID, double PX, double PY, double SizeX, double SizeY, double Angle, int *ElemID)
{ TR(" WindowID=%d PX=%g PY=%g SizeX=%g SizeY=%g Angle=%g", WindowID, PX, PY, SizeX, SizeY, Angle); WIN(1); return put(add(w, T_RECT, ElemID), 5, PX, PY, SizeX, SizeY, Angle); }
int GoVis_Element_Rectangle_GetValue(int WindowID, int ElemID, double *PXCenter, double *PYCenter, double *PZCenter, double *SizeX, double *SizeZ, double *Angle)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_RECT); return get(e, 6, PXCenter, PYCenter, PZCenter, SizeX, SizeZ, Angle); }
int GoVis_Element2D_Rectangle_GetValue(int WindowID, int ElemID, double *PXCenter, double *PYCenter, double *SizeX, double *SizeY, double *Angle)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_RECT); return get(e, 5, PXCenter, PYCenter, SizeX, SizeY, Angle); }
int GoVis_Element_Rectangle_SetValue(int WindowID, int ElemID, double PXCenter, double PYCenter, double PZCenter, double SizeX, double SizeZ, double Angle)
{
    TR(" WindowID=%d ElemID=%d PXCenter=%g PYCenter=%g PZCenter=%g SizeX=%g SizeZ=%g Angle=%g", WindowID, ElemID, PXCenter, PYCenter, PZCenter, SizeX, SizeZ, Angle);
    ELEMT(0, T_RECT);
    return put(e, 6, PXCenter, PYCenter, PZCenter, SizeX, SizeZ, Angle);
}
int GoVis_Element2D_Rectangle_SetValue(int WindowID, int ElemID, double PXCenter, double PYCenter, double SizeX, double SizeY, double Angle)
{ TR(" WindowID=%d ElemID=%d PXCenter=%g PYCenter=%g SizeX=%g SizeY=%g Angle=%g", WindowID, ElemID, PXCenter, PYCenter, SizeX, SizeY, Angle); ELEMT(1, T_RECT); return put(e, 5, PXCenter, PYCenter, SizeX, SizeY, Angle); }

/* ---- polygons: the points (2D: X, Z) and the closed flag ---- */
int GoVis_Element_Add_Polygon(int WindowID, int PointCount, double *pX, double *pY, double *pZ, u8 Closed, int *ElemID)
{
    TR(" WindowID=%d PointCount=%d pX,pY,pZ n=%d Closed=%d", WindowID, PointCount, PointCount, Closed);
    WIN(0);
    Elem *e = add(w, T_POLYGON, ElemID);
    e->closed = Closed;
    return setPts(e, 0, PointCount, pX, pY, pZ, NULL);
}
int GoVis_Element2D_Add_Polygon(int WindowID, int PointCount, double *pX, double *pZ, u8 Closed, int *ElemID)
{
    TR(" WindowID=%d PointCount=%d pX,pZ n=%d Closed=%d", WindowID, PointCount, PointCount, Closed);
    WIN(1);
    Elem *e = add(w, T_POLYGON, ElemID);
    e->closed = Closed;
    return setPts(e, 0, PointCount, pX, pZ, NULL, NULL);
}
int GoVis_Element_Polygon_GetPointCount(int WindowID, int ElemID, int *PointCount) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_POLYGON); *PointCount = e->n; return RET_OK; }
int GoVis_Element2D_Polygon_GetPointCount(int WindowID, int ElemID, int *PointCount) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_POLYGON); *PointCount = e->n; return RET_OK; }
int GoVis_Element_Polygon_InsertPoint(int WindowID, int ElemID, int Index, double X, double Y, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Y=%g Z=%g", WindowID, ElemID, Index, X, Y, Z); ELEMT(0, T_POLYGON); return insertPt(e, Index, X, Y, Z); }
int GoVis_Element2D_Polygon_InsertPoint(int WindowID, int ElemID, int Index, double X, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Z=%g", WindowID, ElemID, Index, X, Z); ELEMT(1, T_POLYGON); return insertPt(e, Index, X, Z, 0); }
int GoVis_Element_Polygon_ChangePoint(int WindowID, int ElemID, int Index, double X, double Y, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Y=%g Z=%g", WindowID, ElemID, Index, X, Y, Z); ELEMT(0, T_POLYGON); return changePt(e, Index, X, Y, Z); }
int GoVis_Element2D_Polygon_ChangePoint(int WindowID, int ElemID, int Index, double X, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Z=%g", WindowID, ElemID, Index, X, Z); ELEMT(1, T_POLYGON); return changePt(e, Index, X, Z, 0); }
int GoVis_Element_Polygon_RemovePoint(int WindowID, int ElemID, int Index) { TR(" WindowID=%d ElemID=%d Index=%d", WindowID, ElemID, Index); ELEMT(0, T_POLYGON); return removePt(e, Index); }
int GoVis_Element2D_Polygon_RemovePoint(int WindowID, int ElemID, int Index) { TR(" WindowID=%d ElemID=%d Index=%d", WindowID, ElemID, Index); ELEMT(1, T_POLYGON); return removePt(e, Index); }
int GoVis_Element_Polygon_GetValue(int WindowID, int ElemID, double *pX, double *pY, double *pZ, u8 *Closed)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_POLYGON); *Closed = e->closed; return getPts(e, pX, pY, pZ, NULL); }
int GoVis_Element2D_Polygon_GetValue(int WindowID, int ElemID, double *pX, double *pZ, u8 *Closed)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(1, T_POLYGON); *Closed = e->closed; return getPts(e, pX, pZ, NULL, NULL); }
int GoVis_Element_Polygon_SetValue(int WindowID, int ElemID, int PointCount, double *pX, double *pY, double *pZ, u8 Closed)
{ TR(" WindowID=%d ElemID=%d PointCount=%d pX,pY,pZ n=%d Closed=%d", WindowID, ElemID, PointCount, PointCount, Closed); ELEMT(0, T_POLYGON); e->closed = Closed; return setPts(e, 0, PointCount, pX, pY, pZ, NULL); }
int GoVis_Element2D_Polygon_SetValue(int WindowID, int ElemID, int PointCount, double *pX, double *pZ, u8 Closed)
{ TR(" WindowID=%d ElemID=%d PointCount=%d pX,pZ n=%d Closed=%d", WindowID, ElemID, PointCount, PointCount, Closed); ELEMT(1, T_POLYGON); e->closed = Closed; return setPts(e, 0, PointCount, pX, pZ, NULL, NULL); }

/* ---- polyhedrons: the base points, v = axis direction and height ---- */
int GoVis_Element_Add_Polyhedron(int WindowID, int PointCount, double *pX, double *pY, double *pZ, double NormalVecX, double NormalVecY, double NormalVecZ, double Height, int *ElemID)
{
    TR(" WindowID=%d PointCount=%d pX,pY,pZ n=%d NormalVecX=%g NormalVecY=%g NormalVecZ=%g Height=%g", WindowID, PointCount, PointCount, NormalVecX, NormalVecY, NormalVecZ, Height);
    WIN(0);
    Elem *e = add(w, T_POLYHEDRON, ElemID);
    put(e, 4, NormalVecX, NormalVecY, NormalVecZ, Height);
    return setPts(e, 0, PointCount, pX, pY, pZ, NULL);
}
int GoVis_Element_Polyhedron_GetPointCount(int WindowID, int ElemID, int *PointCount) { TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_POLYHEDRON); *PointCount = e->n; return RET_OK; }
int GoVis_Element_Polyhedron_InsertPoint(int WindowID, int ElemID, int Index, double X, double Y, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Y=%g Z=%g", WindowID, ElemID, Index, X, Y, Z); ELEMT(0, T_POLYHEDRON); return insertPt(e, Index, X, Y, Z); }
int GoVis_Element_Polyhedron_ChangePoint(int WindowID, int ElemID, int Index, double X, double Y, double Z)
{ TR(" WindowID=%d ElemID=%d Index=%d X=%g Y=%g Z=%g", WindowID, ElemID, Index, X, Y, Z); ELEMT(0, T_POLYHEDRON); return changePt(e, Index, X, Y, Z); }
int GoVis_Element_Polyhedron_RemovePoint(int WindowID, int ElemID, int Index) { TR(" WindowID=%d ElemID=%d Index=%d", WindowID, ElemID, Index); ELEMT(0, T_POLYHEDRON); return removePt(e, Index); }
int GoVis_Element_Polyhedron_SetHeight(int WindowID, int ElemID, double Height) { TR(" WindowID=%d ElemID=%d Height=%g", WindowID, ElemID, Height); ELEMT(0, T_POLYHEDRON); e->v[3] = Height; return RET_OK; }
int GoVis_Element_Polyhedron_SetAxisDirection(int WindowID, int ElemID, double NormalVecX, double NormalVecY, double NormalVecZ)
{ TR(" WindowID=%d ElemID=%d NormalVecX=%g NormalVecY=%g NormalVecZ=%g", WindowID, ElemID, NormalVecX, NormalVecY, NormalVecZ); ELEMT(0, T_POLYHEDRON); return put(e, 4, NormalVecX, NormalVecY, NormalVecZ, e->v[3]); }
int GoVis_Element_Polyhedron_GetValue(int WindowID, int ElemID, double *pX, double *pY, double *pZ, double *NormalVecX, double *NormalVecY, double *NormalVecZ, double *Height)
{ TR(" WindowID=%d ElemID=%d", WindowID, ElemID); ELEMT(0, T_POLYHEDRON); getPts(e, pX, pY, pZ, NULL); return get(e, 4, NormalVecX, NormalVecY, NormalVecZ, Height); }
int GoVis_Element_Polyhedron_SetValue(int WindowID, int ElemID, int PointCount, double *pX, double *pY, double *pZ, double NormalVecX, double NormalVecY, double NormalVecZ, double Height)
{
    TR(" WindowID=%d ElemID=%d PointCount=%d pX,pY,pZ n=%d NormalVecX=%g NormalVecY=%g NormalVecZ=%g Height=%g", WindowID, ElemID, PointCount, PointCount, NormalVecX, NormalVecY, NormalVecZ, Height);
    ELEMT(0, T_POLYHEDRON);
    put(e, 4, NormalVecX, NormalVecY, NormalVecZ, Height);
    return setPts(e, 0, PointCount, pX, pY, pZ, NULL);
}
