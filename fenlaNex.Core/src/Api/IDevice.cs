#region

using fenlaNex.Core.Service.V1.Device;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Read-only service contract for devices; it exposes no create, update or delete call.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        ///     Liefert ein Geräte-Objekt mit der Angegebenen Id aus DB const.DatabaseFenlaNexSys const.TableNameDevices.
        /// </summary>
        /// <param name="id">Geräte ID</param>
        /// <returns>Service Antwort mit einem Geräte.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert eine Liste aller Geräte.
        /// </summary>
        /// <returns>Service Antwort mit einer Liste an Geräten.</returns>
        GetListResponse GetList();

        /// <summary>
        ///     Liefert eine Liste an Geräten mit den angegebenden IDs
        /// </summary>
        /// <param name="ids">Listen der Geräten IDs</param>
        /// <returns>Service Antwort mit einer Liste an Geräten.</returns>
        GetListByIdResponse GetListById(int[] ids);
    }
}
