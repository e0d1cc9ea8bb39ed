-- STAND-IN (not part of the product): OpenEdge's SYSPROGRESS.SYSTABLES / SYSCOLUMNS catalog,
-- as views over PostgreSQL's catalog for the stand-in's pub schema (read by Telvonex.Dalrofen.Shared's ActualSchemaQuerier).
CREATE OR REPLACE VIEW sysprogress.systables AS
  SELECT t.table_name::varchar AS "_File-Name", 'PUB'::varchar AS "_Owner"
  FROM information_schema.tables t WHERE t.table_schema = 'pub';
CREATE OR REPLACE VIEW sysprogress.syscolumns AS
  SELECT c.table_name::varchar AS "_File-Name", c.column_name::varchar AS "_Field-Name",
         COALESCE(c.character_maximum_length, c.numeric_precision, 8)::integer AS "_Width",
         (CASE c.data_type WHEN 'character varying' THEN 'character' WHEN 'smallint' THEN 'logical'
               WHEN 'numeric' THEN 'decimal' WHEN 'timestamp without time zone' THEN 'datetime'
               ELSE c.data_type END)::varchar AS "_Data-Type",
         'PUB'::varchar AS "_Owner"
  FROM information_schema.columns c WHERE c.table_schema = 'pub';
