/*
 * Builds a fixed set of 24×24 vector icons as static read-only Avalonia geometries. Small helpers
 * turn numbers or SVG path strings into lines, rounded rectangles, circles and parsed paths. Group
 * merges several of these into one GeometryGroup. Each public field is built by its initializer
 * when the class is first used, and every caller shares that one instance.
 */
using Avalonia;
using Avalonia.Media;

namespace FlowApp.App.Theme;

/// <summary>
/// 정본 SVG path 데이터를 Avalonia <see cref="Geometry"/> 로 포팅한 16 개 아이콘 모음입니다.
///
/// * 좌표는 0~24 viewBox 이므로 24×24 뷰포트로 사용합니다.
/// </summary>
public static class Icons
{
    // ===== 작은 헬퍼 =====
    private static LineGeometry Line(double x1, double y1, double x2, double y2)
        => new() { StartPoint = new(x1, y1), EndPoint = new(x2, y2) };

    /// <summary>
    /// Uses one radius for both corner axes. Mouse has width 10 and radius 5, so its short ends
    /// become full semicircles.
    /// </summary>
    private static RectangleGeometry Rect(double x, double y, double w, double h, double radius)
        => new() { Rect = new Avalonia.Rect(x, y, w, h), RadiusX = radius, RadiusY = radius };

    /// <summary>
    /// Takes a center and a radius, not a bounding box. Circle(12, 12, 10) spans 2 to 22 on both
    /// axes, which leaves a margin of 2 inside the 24 viewBox.
    /// </summary>
    private static EllipseGeometry Circle(double cx, double cy, double r)
        => new() { Center = new(cx, cy), RadiusX = r, RadiusY = r };

    private static Geometry Path(string data)
    {
        // Catches any parse failure so that a malformed path string cannot throw out of a static
        // field initializer. Such an exception would make the whole Icons type fail to load.
        try
        {
            return StreamGeometry.Parse(data);
        }
        catch
        {
            // 폴백: 빈 지오메트리
            return StreamGeometry.Parse("");
        }
    }

    /// <summary>
    /// Adds the children in the order they are passed. The params array lets an icon list any
    /// number of parts.
    /// </summary>
    private static GeometryGroup Group(params Geometry[] geometries)
    {
        var g = new GeometryGroup();
        foreach (var p in geometries)
        {
            g.Children.Add(p);
        }
        return g;
    }

    // ===== ICONS =====

    /// <summary>키보드: 사각형 외곽 + 키 점 3 개 + 스페이스바</summary>
    public static readonly Geometry Keyboard = Group(
        Rect(3, 7, 18, 11, 2),
        Line(7, 11, 7, 11), Line(11, 11, 11, 11), Line(15, 11, 15, 11),
        Line(7, 14, 15, 14)
    );

    /// <summary>마우스: 둥근 본체 + 중심 분리선</summary>
    public static readonly Geometry Mouse = Group(
        Rect(7, 3, 10, 16, 5),
        Line(12, 3, 12, 9)
    );

    /// <summary>스피커: 본체 + 음파</summary>
    public static readonly Geometry Speaker = Group(
        Path("M4,9 v6 h4 l6,5 V4 L8,9 H4 z"),
        Path("M17,9 a4,4 0 0,1 0,6"),
        Path("M19.5,6.5 a8,8 0 0,1 0,11")
    );

    /// <summary>파형: 막대 6 개 높이별</summary>
    public static readonly Geometry Waveform = Group(
        Line(2, 8, 2, 8),
        Line(6, 4, 6, 12),
        Line(10, 1, 10, 15),
        Line(14, 5, 14, 11),
        Line(18, 2, 18, 14),
        Line(22, 6, 22, 10)
    );

    /// <summary>설정: 슬라이더 3 행</summary>
    public static readonly Geometry Settings = Group(
        Line(4, 7, 20, 7), Circle(14, 7, 2),
        Line(4, 12, 20, 12), Circle(8, 12, 2),
        Line(4, 17, 20, 17), Circle(16, 17, 2)
    );

    /// <summary>도움말: 원 + ?</summary>
    public static readonly Geometry Help = Group(
        Circle(12, 12, 10),
        Path("M9.09,9 a3,3 0 0,1 5.83,1 c0,2 -3,2 -3,4"),
        Line(12, 17, 12, 17)
    );

    /// <summary>정보: 원 + i</summary>
    public static readonly Geometry Info = Group(
        Circle(12, 12, 10),
        Line(12, 11, 12, 16),
        Line(12, 8, 12, 8)
    );

    /// <summary>버그 신고: 경고 삼각형 + 느낌표</summary>
    public static readonly Geometry ReportBug = Group(
        Path("M12,9 v4"),
        Line(12, 16.5, 12, 16.5),
        Path("M10.29,3.86 l-8.18,14.14 A1.5,1.5 0 0,0 3.34,20.5 h17.32 a1.5,1.5 0 0,0 1.23,-2.5 L13.71,3.86 a1.5,1.5 0 0,0 -2.42,0 z")
    );

    /// <summary>피드백: 하트</summary>
    public static readonly Geometry Feedback = Path("M20.8,4.6 a5.5,5.5 0 0,0 -7.78,0 L12,5.62 l-1.02,-1.02 a5.5,5.5 0 0,0 -7.78,7.78 L4.2,13.4 L12,21.2 l7.8,-7.8 l1,-1.02 a5.5,5.5 0 0,0 0,-7.78 z");

    /// <summary>지원: 머그잔 + 김</summary>
    public static readonly Geometry Support = Group(
        Path("M6,9 h11 v5 a5.5,5.5 0 0,1 -5.5,5.5 A5.5,5.5 0 0,1 6,14 V9 z"),
        Path("M17,10 h1.5 a2,2 0 0,1 0,4 H17"),
        Line(8, 4, 8, 6),
        Line(11, 3, 11, 6)
    );

    /// <summary>홈: 지붕 + 집 본체</summary>
    public static readonly Geometry Home = Group(
        Path("M3,11 l9,-7 l9,7"),
        Path("M5,10 v9 a1,1 0 0,0 1,1 h4 v-6 h4 v6 h4 a1,1 0 0,0 1,-1 v-9")
    );

    /// <summary>보조 아이콘</summary>
    public static readonly Geometry ChevronDown = Path("M6,9 L12,15 L18,9");
    /// <summary>
    /// An open three-point polyline with no close command, so only its two strokes show. It is
    /// ChevronDown turned a quarter turn, with the tip at (15, 12).
    /// </summary>
    public static readonly Geometry ChevronRight = Path("M9,6 L15,12 L9,18");
    /// <summary>
    /// Two full diagonals of the square from 4 to 20, crossing at the center (12, 12).
    /// </summary>
    public static readonly Geometry Close = Group(
        Line(4, 4, 20, 20),
        Line(20, 4, 4, 20)
    );
    /// <summary>
    /// A single horizontal line at y = 12, running from x = 4 to 20.
    /// </summary>
    public static readonly Geometry WindowMinimize = Line(4, 12, 20, 12);
    /// <summary>
    /// Radius 0 gives square corners. The 16×16 box spans 4 to 20, the same bounds as Close.
    /// </summary>
    public static readonly Geometry WindowMaximize = Rect(4, 4, 16, 16, 0);
}
