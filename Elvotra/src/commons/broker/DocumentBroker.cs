/*
 * Internal contract that returns all stored data as one XmlDocument.
 */
using System.Xml;
using Elvotra.business.service;

namespace Elvotra.commons.broker
{
    interface DocumentBroker 
    {
        XmlDocument retrieveAllAsDocument();
    }
}
