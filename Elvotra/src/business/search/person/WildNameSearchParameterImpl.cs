/*
 * Search parameter fixed to the value "%", the SQL wildcard; accept hands it to the visitor's
 * overload for this type.
 */
using System;
using Elvotra.business.person.db;


namespace Elvotra.business.search.person {

    public class WildNameSearchParameterImpl : SearchParameterImpl {
        public WildNameSearchParameterImpl() : base("%") {
        }
        public override Object accept( FilterVisitor v ) {
            return v.generateClause( this );
        }
    }

}
