//
// 画一条贝塞尔曲线
// 这个类比较通用，哪里都可以用
//

using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using DG.Tweening;
using Tiles;

//这里添加了行必须存在的组件
[RequireComponent(typeof(LineRenderer))]
public class GUIBezierPath : MonoBehaviour {
    //锚点列表
    public List<Vector3> anchorPointsList = new List<Vector3>();
    /// <summary>
    /// When true, Start registers this path as Kthemes.guixian and Update drags its last anchor to
    /// the pointer.
    /// </summary>
    public bool iskeyxian = false;
    //曲线绘制用的LineRenderer
    LineRenderer lineRenderer;
    //控制点二维数组
    Vector3[][] controlPointsVectors;
    //锚点备用列表
    Vector3[] anchorBiPoints;
    //用于绘制曲线的采样点个数
    int SEGMENT_COUNT = 50; //每两个锚点之间的采样点个数

    //LineRenderer的SortingLayer层级
    int layerOrder = 0;

    /// <summary>
    /// How far each control point is pulled back toward its anchor: 0 keeps the full offset, and 1
    /// puts it on the anchor, which makes straight segments.
    /// </summary>
    public float scale = 0.3f;

    /// <summary>
    /// Camera and rectangle used to turn the pointer's screen position into targetRect local
    /// coordinates.
    /// </summary>
    public Camera cam = null;
    public RectTransform targetRect = null;
    // Start is called before the first frame update
    void Start() {
        //获取lineRenderer
        if (!lineRenderer) {
            lineRenderer = GetComponent<LineRenderer>();
        }
        //设置渲染层级
        lineRenderer.sortingLayerID = layerOrder;
        if (iskeyxian) {
            Kthemes.guixian = this;
            
        }
    }

    private void Update() {
        if (!iskeyxian) {
            return;
        }
        // Runs only while the left button or a single touch is held; z is fixed at -10 to match
        // the drawn points.
        if (Input.GetMouseButton(0)) {
            if (Input.touchCount > 1)
                return;
            Vector2 lp = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(targetRect, Input.mousePosition, cam, out lp);
            this.updateLastAnchorPoint(new Vector3(lp.x,lp.y,-10));
        }
    }
    /// <summary>
    /// Removes the second-to-last point so the last, pointer-following point stays: [A,B,C] becomes
    /// [A,C]. Two or fewer points clear the whole path.
    /// </summary>
    public void removeAnchorPoint() {
        if (anchorPointsList.Count <= 2) {
            anchorPointsList.Clear();
            this.GenerateCurve();
        } else {
            anchorPointsList.RemoveAt((anchorPointsList.Count - 2));//倒数第二个
            this.GenerateCurve();
        }
    }

    /// <summary>
    /// Inserts before the last point so it stays the moving end: [A,C] plus B gives [A,B,C].
    /// </summary>
    public void addAnchorPoint(Vector3 newAnchorPoint) {
        if (anchorPointsList.Count == 0) {
            anchorPointsList.Add(newAnchorPoint);
        } else {
            anchorPointsList.Insert(anchorPointsList.Count - 1, newAnchorPoint);
        }

        GenerateCurve();
    }

    /// <summary>
    /// With one point it appends a second to start the line; with no points it does nothing.
    /// </summary>
    public void updateLastAnchorPoint(Vector3 newLastAnchorPoint) {
        if (anchorPointsList.Count > 1) {//至少有两个点的时候
            anchorPointsList[anchorPointsList.Count - 1] = newLastAnchorPoint;
            GenerateCurve();
        }else if (anchorPointsList.Count == 1) {
            anchorPointsList.Add(newLastAnchorPoint);
            GenerateCurve();
        }
    }

    public void cleanAllAnchorPoints() {
        anchorPointsList.Clear();
        GenerateCurve();
    }

    ///<summary>
    /// 绘制贝塞尔曲线
    ///</summary>
    void GenerateCurve() {
        if (anchorPointsList.Count <= 1) {//少于2个点的时候不生成曲线
            lineRenderer.positionCount = 0;
            return;
        }

        CalculateControlPointsForAllAnchorPoints(anchorPointsList);

        // Each pair of neighbouring anchors forms one cubic segment using that segment's two
        // control points.
        for (int j = 0; j < anchorPointsList.Count - 1; j++) {
            // i starts at 1, so each segment gives 50 samples from t = 0.02 to 1, and the start of
            // segment j is the last sample of segment j-1; three anchors give 100 positions.
            for (int i = 1; i <= SEGMENT_COUNT; i++) {
                float t = (float)i / SEGMENT_COUNT;
                int nodeIndex = j;

                Vector3 pix = CalculateCubicBezierPoint(t, anchorPointsList[nodeIndex], controlPointsVectors[nodeIndex][0], controlPointsVectors[nodeIndex][1], anchorPointsList[nodeIndex + 1]);
                // positionCount grows one sample at a time, ending at (Count-1)*50.
                lineRenderer.positionCount = ((j * SEGMENT_COUNT) + i);

                pix.z = -10f;
                lineRenderer.SetPosition(((j * SEGMENT_COUNT) + (i - 1)), pix);
            }
        }

    }

    ///<summary>
    /// 获得二次贝塞尔曲线的某个时间间隔住的坐标点
    ///</summary>
    Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2) {
        // Evaluates (1-t)²p0 + 2(1-t)t·p1 + t²p2; here tt holds (1-t)² and uu holds t².
        float u = 1 - t;
        float tt = u * u;
        float uu = t * t;
        Vector3 p = tt * p0;
        p += 2 * u * t * p1;
        p += uu * p2;
        return p;
    }
    ///<summary>
    /// 获得三次贝塞尔曲线的某个时间间隔住的坐标点
    ///</summary>
    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
        // Evaluates (1-t)³p0 + 3(1-t)²t·p1 + 3(1-t)t²·p2 + t³p3, which gives p0 at t = 0 and p3 at
        // t = 1.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        Vector3 p = uuu * p0;
        p += 3 * uu * t * p1;
        p += 3 * u * tt * p2;
        p += ttt * p3;

        return p;
    }
    ///<summary>
    /// 计算所有锚点的控制点
    ///</summary>
    public void CalculateControlPointsForAllAnchorPoints(List<Vector3> allAnchorPoints) {
        // Needs at least two points to form a segment; GenerateCurve checks this before calling.
        anchorBiPoints = new Vector3[allAnchorPoints.Count];
        controlPointsVectors = new Vector3[allAnchorPoints.Count - 1][];

        for (int i = 0; i < allAnchorPoints.Count; i++) {
            //调用找中点函数
            anchorBiPoints[i] = CalculateBiPointForVector(allAnchorPoints[i], allAnchorPoints[(i + 1) % allAnchorPoints.Count], allAnchorPoints[((i - 1 + allAnchorPoints.Count) % allAnchorPoints.Count)], i);
        }
        for (int i = 0; i < controlPointsVectors.Length; i++) {
            controlPointsVectors[i] = CalculateControlerPointsForPosition(i, allAnchorPoints, i == 0, i == controlPointsVectors.Length - 1);
        }
    }
    ///<summary>
    /// 计算需要参与计算的锚点
    ///</summary>
    public Vector3 CalculateBiPointForVector(Vector3 positionA, Vector3 positionB, Vector3 positionC, int index) {
        //找到AB边和AC边的中点
        Vector3 centerPB = Vector3.Lerp(positionA, positionB, 0.5f);
        // Example: A at (0,0), B at (4,0) and C at (0,-2) give midpoints (2,0) and (0,-1) and a
        // ratio of 4/6, so the result is about (0.67,-0.67).
        Vector3 centerPC = Vector3.Lerp(positionA, positionC, 0.5f);
        //计算AB和AC两条边长度
        float distAB = Vector3.Distance(positionA, positionB);
        float distAC = Vector3.Distance(positionA, positionC);

        float scaleDist = distAB / (distAB + distAC);
        //根据比例，计算出两中点连线上的点LerpP
        Vector3 LerpP = Vector3.Lerp(centerPB, centerPC, scaleDist);
        return LerpP;
    }
    ///<summary>
    /// 计算每个锚点的控制点    
    ///</summary>
    public Vector3[] CalculateControlerPointsForPosition(int index, List<Vector3> allAnchorPoints, bool first, bool last) {

        Vector3[] temp = new Vector3[2];
        //获取转换后的AB边的偏差值
        Vector3 C = Vector3.Lerp(allAnchorPoints[index], allAnchorPoints[index + 1], 0.5f);//控制线水平偏移
        // Places each control at the segment midpoint C plus the offset from the blended point to
        // the anchor, i.e. C + (A - bi).
        temp[0] = allAnchorPoints[index] - anchorBiPoints[index] + C;
        temp[1] = allAnchorPoints[index + 1] - anchorBiPoints[index + 1] + C;

        temp[0] = Vector3.Lerp(temp[0], allAnchorPoints[index], scale);
        temp[1] = Vector3.Lerp(temp[1], allAnchorPoints[index + 1], scale);

        // The open ends use their anchors as control points, which removes the wrapped-around
        // neighbour's effect from the first and last segments.
        if (first)
            temp[0] = allAnchorPoints[index];
        if (last)
            temp[1] = allAnchorPoints[index + 1];
        return temp;
    }
}
