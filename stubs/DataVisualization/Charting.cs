// Stand-in for System.Windows.Forms.DataVisualization, the chart control of the .NET Framework.
// Mono ships that assembly as a shell: the chart's BeginInit and the adding of areas, legends and
// series throw NotImplementedException, so no form holding a chart can open. Only the members
// FmChatEstatisticas calls are here; they keep what is given and the chart draws nothing.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { BrightPastel }

    public enum SeriesChartType { Bubble }

    public class Chart : Control, ISupportInitialize
    {
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartColorPalette Palette { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series Add(string name)
        {
            var s = new Series { Name = name };
            Add(s);
            return s;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public object XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int Add(double y)
        {
            Add(new DataPoint { YValues = new[] { y } });
            return Count - 1;
        }

        public int AddXY(object x, object y)
        {
            Add(new DataPoint { XValue = x, YValues = new[] { Convert.ToDouble(y) } });
            return Count - 1;
        }
    }
}
