/*
 * JSON error body holding a message plus lists of validation messages grouped by key, read by
 * ModelStateErrorHandler.
 */
using System.Collections.Generic;
using fenlaNex.Connect.fenlaNex.BL.Services;
using Newtonsoft.Json;

namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    public class FenlaNexModelStateResponse
    {
        public string Message { get; set; }
        public Dictionary<string, List<string>> ModelState { get; set; }
    }
}
