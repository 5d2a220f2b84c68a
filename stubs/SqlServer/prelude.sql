-- Stand-in for SQL Server's built-in behaviour that the callers' T-SQL and the procedures rely on:
-- run by db/start.sh into the new database before db/*.sql.

-- Text compares like Cyrillic_General_CI_AS: case-insensitive, accent-sensitive.
CREATE COLLATION IF NOT EXISTS ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);

CREATE SCHEMA IF NOT EXISTS usertechnolog;

-- T-SQL type names usable in db/*.sql.
CREATE DOMAIN tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
CREATE DOMAIN datetime AS timestamp without time zone;
CREATE DOMAIN smalldatetime AS timestamp(0) without time zone;

-- bit columns are boolean; T-SQL compares them with 1 / 0.
CREATE FUNCTION tsql_booleq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE FUNCTION tsql_boolne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE FUNCTION tsql_inteqbool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE FUNCTION tsql_intnebool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_booleq, COMMUTATOR = =, NEGATOR = <>);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_boolne, COMMUTATOR = <>, NEGATOR = =);
CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_inteqbool, COMMUTATOR = =, NEGATOR = <>);
CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_intnebool, COMMUTATOR = <>, NEGATOR = =);

-- String concatenation with +.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

-- GETDATE(): local time in whole seconds, so the value survives the client's DATETIME rounding.
CREATE FUNCTION getdate() RETURNS timestamp(0) without time zone LANGUAGE sql STABLE
  AS 'SELECT date_trunc(''second'', localtimestamp)::timestamp(0) without time zone';

-- @@IDENTITY / SCOPE_IDENTITY(): the last identity value made in this session, NULL before any.
CREATE FUNCTION tsql_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN
  RETURN lastval();
EXCEPTION WHEN object_not_in_prerequisite_state THEN
  RETURN NULL;
END $$;

-- SQL Server converts int to bit (and back) on assignment: INSERT/UPDATE of 1/0 or an int parameter into a
-- boolean column. PostgreSQL has these casts as explicit only; make them assignment casts in this database.
UPDATE pg_cast SET castcontext = 'a'
WHERE (castsource, casttarget) IN (('integer'::regtype, 'boolean'::regtype), ('boolean'::regtype, 'integer'::regtype));
