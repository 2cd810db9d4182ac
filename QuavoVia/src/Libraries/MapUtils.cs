/*
 * Turns the region list into map marker entities and GMap.NET markers, and finds marker entities
 * by region code or by tag. CreateMarkersFromRegions must run first: it rebuilds
 * LogInInfor.listMarkers with tags numbered from 1 in region order, and both lookups scan that
 * list. Every method swallows exceptions, returning null or leaving the list unchanged.
 */
using System;
using System.Collections.Generic;
using QuavoVia.EntityModels;
using GMap.NET.WindowsForms.Markers;

namespace QuavoVia.Libraries
{
    public class MapUtils
    {
        /// <summary>
        /// Linear scan that returns the first marker whose region code matches exactly; null when
        /// the list is missing, empty, or has no match.
        /// </summary>
        public static MarkerEntity GetMarkerByRegionCode(string _regionCode)
        {
            try
            {
                if (LogInInfor.listMarkers != null && LogInInfor.listMarkers.Count > 0)
                {
                    foreach (MarkerEntity item in LogInInfor.listMarkers)
                    {
                        if (item.regionEntity.regionCode == _regionCode)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Tags built by CreateMarkersFromRegions are unique, so the first match is the marker at
        /// that position.
        /// </summary>
        public static MarkerEntity GetMarkerByTag(int tag)
        {
            try
            {
                if (LogInInfor.listMarkers != null && LogInInfor.listMarkers.Count > 0)
                {
                    foreach (MarkerEntity item in LogInInfor.listMarkers)
                    {
                        if (item.tag == tag)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the entity's tag onto the marker so GetMarkerByTag can map it back. A region
        /// image is decoded from base64; otherwise the bundled default_region bitmap is used.
        /// Returns null if anything throws, for example on a null region.
        /// </summary>
        public static GMarkerGoogle CreateMarkerFromEntity(MarkerEntity markerEntity)
        {
            try
            {
                GMarkerGoogle marker = new GMarkerGoogle(
                           new GMap.NET.PointLatLng(markerEntity.regionEntity.latitude, markerEntity.regionEntity.longitude),
                           markerEntity.markerType);
                marker.Tag = markerEntity.tag;
                if (markerEntity.regionEntity.image != null)
                {
                    marker.Bitmap = Utils.Base64StringToBitmap(markerEntity.regionEntity.image);
                }
                else
                {
                    marker.Bitmap = Properties.Resources.default_region;
                }
                marker.ToolTipMode = GMap.NET.WindowsForms.MarkerTooltipMode.OnMouseOver;
                marker.ToolTipText = markerEntity.regionEntity.regionName;

                return marker;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void CreateMarkersFromRegions()
        {
            try
            {
                List<MarkerEntity> lstMarkers = new List<MarkerEntity>();
                // Starts at 0 and is incremented before use, so three regions get tags 1, 2 and 3.
                int tag = 0;
                if (LogInInfor.listRegions != null && LogInInfor.listRegions.Count > 0)
                {
                    foreach (RegionEntity item in LogInInfor.listRegions)
                    {
                        tag++;
                        MarkerEntity marker = new MarkerEntity();
                        marker.regionEntity = item;
                        marker.tag = tag;
                        marker.markerType = GMarkerGoogleType.green;
                        lstMarkers.Add(marker);
                    }
                }
                // Replaces the list wholesale, so having no regions gives an empty list, not null.
                LogInInfor.listMarkers = lstMarkers;
            }
            catch (Exception)
            {
            }
        }
    }
}
