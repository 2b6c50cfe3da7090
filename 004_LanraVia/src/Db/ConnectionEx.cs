/*
 * Wraps a connection mark that belongs to an external data provider instead of a view-model
 * database. Each instance gets a new random ID when it is built. Whether it can be edited depends
 * only on whether DataProviderHelper allows uploads to the provider held in ExternalDataProvider.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class ConnectionEx : IMarkEx, IComparable
    {
        public ConnectionEx(Connection connection)
        {
            Mark = connection;
            // The ID comes from DbExtensions.NewRandomID and not from the connection mark, so two
            // wrappers of the same connection get different IDs.
            ID = DbExtensions.NewRandomID;
        }

        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Connection;

        public IExternalDataProvider ExternalDataProvider { get; set; }

        public void Save(bool full_save)
        {
        }

        /// <summary>
        /// Read-only whenever the current provider cannot take uploads.
        /// </summary>
        public bool IsReadOnly => !DataProviderHelper.CanUpload(ExternalDataProvider);
        public IMark Mark{ get; set; }

        public ViewModel Viewmodel { get; set; }

        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public IMarkEx Clone { get => throw new NotImplementedException(); }
        public Coordinate Startpoint { get => throw new NotImplementedException(); }
        public MouseHit MouseHit { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public void SetVectorStart(Coordinate coo) { }
        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            return Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
        }
    }
}
