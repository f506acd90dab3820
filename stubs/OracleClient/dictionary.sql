-- 替身（stub）：在 PostgreSQL 自己的目录上建立 Oracle 提供程序（Oracle.cs）读取的 Oracle 数据字典：
-- dual、user_users、all_objects、all_views、all_tab_columns、all_col_comments、all_arguments 和
-- dbms_metadata.get_ddl（表和存储过程）。名称按 Oracle 的习惯用大写返回；类型映射到 Oracle 的类型名。
CREATE OR REPLACE VIEW public.dual AS SELECT 'X'::varchar AS dummy;

CREATE OR REPLACE VIEW public.user_users AS SELECT upper(current_user)::varchar AS username;

CREATE OR REPLACE VIEW public.all_objects AS
  SELECT upper(n.nspname)::varchar AS owner, upper(c.relname)::varchar AS object_name, c.oid::int AS object_id,
         (CASE c.relkind WHEN 'r' THEN 'TABLE' ELSE 'VIEW' END)::varchar AS object_type
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE c.relkind IN ('r', 'v') AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'public', 'dbms_metadata', 'pg_toast')
  UNION ALL
  SELECT upper(n.nspname), upper(p.proname), p.oid::int, (CASE p.prokind WHEN 'p' THEN 'PROCEDURE' ELSE 'FUNCTION' END)::varchar
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
   WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'public', 'dbms_metadata', 'pg_toast');

CREATE OR REPLACE VIEW public.all_views AS
  SELECT o.owner, o.object_name AS view_name, pg_get_viewdef(o.object_id::oid, true)::varchar AS text
    FROM public.all_objects o WHERE o.object_type = 'VIEW';

-- 每个存储过程一行（Oracle 对没有参数的存储过程也有一行）
CREATE OR REPLACE VIEW public.all_arguments AS
  SELECT o.owner, NULL::varchar AS package_name, o.object_name, NULL::varchar AS overload, o.object_id
    FROM public.all_objects o WHERE o.object_type IN ('PROCEDURE', 'FUNCTION');

CREATE OR REPLACE VIEW public.all_tab_columns AS
  SELECT upper(c.table_schema)::varchar AS owner, upper(c.table_name)::varchar AS table_name, upper(c.column_name)::varchar AS column_name,
         (CASE c.data_type WHEN 'character varying' THEN 'VARCHAR2' WHEN 'character' THEN 'CHAR' WHEN 'text' THEN 'CLOB'
              WHEN 'numeric' THEN 'NUMBER' WHEN 'integer' THEN 'NUMBER' WHEN 'bigint' THEN 'NUMBER' WHEN 'smallint' THEN 'NUMBER'
              WHEN 'boolean' THEN 'NUMBER' WHEN 'double precision' THEN 'FLOAT' WHEN 'real' THEN 'FLOAT' WHEN 'date' THEN 'DATE'
              WHEN 'timestamp without time zone' THEN 'DATE' WHEN 'bytea' THEN 'BLOB' ELSE upper(c.data_type) END)::varchar AS data_type,
         (CASE WHEN c.data_type IN ('character varying', 'character') THEN coalesce(c.character_maximum_length, 4000)
               WHEN c.data_type IN ('numeric', 'integer', 'bigint', 'smallint', 'boolean') THEN 22
               WHEN c.data_type IN ('date', 'timestamp without time zone') THEN 7
               WHEN c.data_type IN ('text', 'bytea') THEN 4000 ELSE 8 END)::int AS data_length,
         (CASE c.data_type WHEN 'integer' THEN 10 WHEN 'bigint' THEN 19 WHEN 'smallint' THEN 5 WHEN 'boolean' THEN 1
              WHEN 'numeric' THEN c.numeric_precision WHEN 'double precision' THEN 126 WHEN 'real' THEN 63 END)::int AS data_precision,
         (CASE WHEN c.data_type IN ('integer', 'bigint', 'smallint', 'boolean') THEN 0 WHEN c.data_type = 'numeric' THEN c.numeric_scale END)::int AS data_scale,
         (CASE c.is_nullable WHEN 'YES' THEN 'Y' ELSE 'N' END)::varchar AS nullable,
         c.column_default::varchar AS data_default,
         c.ordinal_position::int AS column_id
    FROM information_schema.columns c
   WHERE c.table_schema NOT IN ('pg_catalog', 'information_schema', 'public', 'dbms_metadata');

CREATE OR REPLACE VIEW public.all_col_comments AS
  SELECT upper(n.nspname)::varchar AS owner, upper(cl.relname)::varchar AS table_name, upper(a.attname)::varchar AS column_name,
         col_description(cl.oid, a.attnum)::varchar AS comments
    FROM pg_attribute a JOIN pg_class cl ON cl.oid = a.attrelid JOIN pg_namespace n ON n.oid = cl.relnamespace
   WHERE a.attnum > 0 AND NOT a.attisdropped AND cl.relkind IN ('r', 'v')
     AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'public', 'dbms_metadata', 'pg_toast');

GRANT SELECT ON public.dual, public.user_users, public.all_objects, public.all_views, public.all_arguments,
  public.all_tab_columns, public.all_col_comments TO PUBLIC;

CREATE SCHEMA IF NOT EXISTS dbms_metadata;
GRANT USAGE ON SCHEMA dbms_metadata TO PUBLIC;

-- 对象的 DDL：表按 Oracle 的格式由目录写出，存储过程取 PostgreSQL 自己的定义
CREATE OR REPLACE FUNCTION dbms_metadata.get_ddl(object_type text, name text, schema text) RETURNS text
LANGUAGE plpgsql STABLE AS $$
DECLARE
  rel oid;
  ddl text;
  sep text := '';
  r record;
BEGIN
  IF upper(object_type) = 'TABLE' THEN
    SELECT c.oid INTO rel FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
     WHERE c.relkind = 'r' AND upper(c.relname) = upper(name) AND upper(n.nspname) = upper(schema);
    IF rel IS NULL THEN
      RAISE EXCEPTION 'ORA-31603: object "%" of type TABLE not found in schema "%"', name, schema;
    END IF;
    ddl := format(E'\n  CREATE TABLE "%s"."%s" \n   (', upper(schema), upper(name));
    FOR r IN SELECT * FROM public.all_tab_columns t WHERE t.owner = upper(schema) AND t.table_name = upper(name) ORDER BY t.column_id LOOP
      ddl := ddl || sep || format(E'\t"%s" %s', r.column_name, r.data_type
             || CASE WHEN r.data_type IN ('VARCHAR2', 'CHAR') THEN '(' || r.data_length || ')'
                     WHEN r.data_type = 'NUMBER' AND r.data_precision IS NOT NULL THEN '(' || r.data_precision || ',' || r.data_scale || ')'
                     ELSE '' END)
             || coalesce(' DEFAULT ' || r.data_default, '')
             || CASE WHEN r.nullable = 'N' THEN ' NOT NULL ENABLE' ELSE '' END;
      sep := E', \n';
    END LOOP;
    FOR r IN SELECT conname, pg_get_constraintdef(oid) AS def FROM pg_constraint WHERE conrelid = rel AND contype IN ('p', 'u', 'f') ORDER BY contype DESC, conname LOOP
      ddl := ddl || sep || format(E'\t CONSTRAINT "%s" %s ENABLE', upper(r.conname), upper(r.def));
    END LOOP;
    RETURN ddl || E'\n   )';
  ELSIF upper(object_type) IN ('PROCEDURE', 'FUNCTION') THEN
    SELECT pg_get_functiondef(p.oid) INTO ddl FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
     WHERE upper(p.proname) = upper(name) AND upper(n.nspname) = upper(schema) LIMIT 1;
    IF ddl IS NULL THEN
      RAISE EXCEPTION 'ORA-31603: object "%" of type % not found in schema "%"', name, upper(object_type), schema;
    END IF;
    RETURN ddl;
  END IF;
  RAISE EXCEPTION 'ORA-31600: invalid input value % for parameter OBJECT_TYPE', object_type;
END $$;
