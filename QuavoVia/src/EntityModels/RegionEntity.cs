using System.Collections.Generic;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// A region from listRegions; listServers holds its servers, best first.
    /// </summary>
    public class RegionEntity
    {
        public string regionName;               // region_name
        public string regionCode;               // region_code
        public double longitude;
        public double latitude;
        public int zoomLevel;                   // zoom_level
        public string parentCode;               // parent_code
        public string image;
        public List<ServerEntity> listServers;
    }

    /// <summary>
    /// A map marker for one region. tag is the 1-based index in listRegions.
    /// </summary>
    public class MarkerEntity
    {
        public RegionEntity regionEntity;
        public int tag;
        public GMap.NET.WindowsForms.Markers.GMarkerGoogleType markerType;
    }
}
